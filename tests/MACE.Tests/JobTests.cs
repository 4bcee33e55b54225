/*
 * End-to-end tests that drive the single GameActivity shared through the "Game" collection
 * fixture. They call the game's own update and perform methods directly, with pad states set by
 * the fixture, and check game mode, layout visibility and the files in the fixture's save folder.
 * Every test works on the same game and the same save folder, so most begin with ClearSaves and
 * ToMenu to drop saves and overlays left by earlier tests. Private fields are read through
 * GameFixture.Get, and files written on a worker thread are polled with WaitFile. Tests that
 * change global state (console input, the language flag, the screen scale) set it back or leave it
 * at a value the next test resets.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using DradeVia;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace MACE.Tests
{
    /// <summary>One test a job, driven through the game's own methods as its input would call them.</summary>
    [Collection("Game")]
    public class JobTests
    {
        /// <summary>
        /// Shared with every other test class in the collection, so whatever a test changes in the
        /// game or on disk carries over into the next test.
        /// </summary>
        readonly GameFixture f;
        readonly GameActivity game;

        public JobTests(GameFixture fixture)
        {
            f = fixture;
            // Kept only as a shorthand; it is the same instance for every test.
            game = f.Game;
        }

        /// <summary>
        /// Reads the private field that setText fills; a node never given text returns null.
        /// </summary>
        static string Text(CLayoutObjXNA o) { return GameFixture.Get<string>(o, "text"); }

        /// <summary>Waits for a file a worker thread writes (achievements).</summary>
        string WaitFile(string name, string part)
        {
            // At most 100 tries 20 ms apart, roughly two seconds, before giving up.
            for (int i = 0; i < 100; i++)
            {
                // ReadAllText throws an IOException while the writer holds the file, and a
                // FileNotFoundException (also an IOException) before the file exists; both lead to
                // another try.
                try
                {
                    string s = File.ReadAllText(f.SaveFile(name));
                    // The fragment is checked because an earlier write of the same file may
                    // already be there without the new value.
                    if (s.Contains(part))
                        return s;
                }
                catch (IOException) { }
                Thread.Sleep(20);
            }
            // After the timeout, whatever is on disk (or an empty string) goes back, so the
            // caller's Assert.Contains fails and shows the actual content.
            return File.Exists(f.SaveFile(name)) ? File.ReadAllText(f.SaveFile(name)) : "";
        }

        /// <summary>
        /// Uses the modes the fixture recorded while booting in its constructor, one per frame
        /// until GMODE_START.
        /// </summary>
        [Fact]
        public void SplashLoadsInStagesThenStartScreen()
        {
            // Frame 5 loads the screens, frame 10 the game loop and the start screen.
            Assert.Equal(10, f.Boot.Count);
            // The first nine frames all stay on the splash screen.
            Assert.All(f.Boot.Take(9), m => Assert.Equal(EGMODE.GMODE_SPLASHSCREEN, m));
            Assert.Equal(EGMODE.GMODE_START, f.Boot[9]);
            // Set once the staged loading in those frames has finished.
            Assert.True(game.allGameDataLoaded);
            // The splash images were released once the splash had faded out.
            Assert.Null(game.splashScreen.backGround);
            Assert.Null(game.splashScreen.backGround2);
        }

        [Fact]
        public void SignInLoadsSavesFirstRunAdjustsTrialAdvertisesThenMenu()
        {
            // With no save files, the sign-in counts as a first run and goes to the screen-size
            // adjustment.
            f.ClearSaves();
            f.SignIn();
            Assert.Equal(EGMODE.GMODE_ADJUSTSCREEN, game.GameMode);
            Assert.Equal(Gamer.SignedInGamers[PlayerIndex.One].Gamertag, game.playerName);
            // Confirming the size with A is what writes config.bin.
            f.Press(game.adjustScreen.update, Buttons.A);
            Assert.True(File.Exists(f.SaveFile("config.bin")));
            Assert.Equal(EGMODE.GMODE_ADVERTISING, game.GameMode);

            // Saved high scores and awards come back on the next sign-in, which goes straight to
            // the advertising in the trial.
            game.highscoreScreen.scoreList[0] = new highScoreItem("Ace", 999);
            // Writes hs.bin with the entry just put at the top.
            game.saveHighscore();
            game.awardsScreen.setAchievement(game.achievmentW1);
            // The award file is written on a worker thread, hence the wait for the expected
            // attribute rather than a plain read.
            Assert.Contains("achievmentW1=\"True\"", WaitFile("ach.bin", "achievmentW1=\"True\""));
            // Both are cleared in memory, so the asserts after the second sign-in only pass if the
            // values were read back from disk.
            game.highscoreScreen.resetHighscoreLists();
            game.achievmentW1.isEarned = false;
            // config.bin now exists, so this sign-in skips the adjust screen.
            f.SignIn();
            Assert.Equal(EGMODE.GMODE_ADVERTISING, game.GameMode);
            Assert.Equal("Ace", game.highscoreScreen.scoreList[0].name);
            Assert.Equal(999, game.highscoreScreen.scoreList[0].score);
            Assert.True(game.achievmentW1.isEarned);

            // Three pages, each skipped with A, then the menu.
            for (int i = 0; i < 3; i++)
                f.Release(game.advertisingScreen.update, Buttons.A);
            // Each A release moves one advertising page on, and the third one leaves for the menu.
            Assert.Equal(EGMODE.GMODE_MENU, game.GameMode);
            // A few real frames run the menu's update and draw once with the new mode.
            f.Frames(3);
        }

        [Fact]
        public void AdjustScreenSizeIsSavedInConfig()
        {
            // The adjust screen is opened from the menu here, not by a first run.
            f.ToMenu();
            game.menuScreen.performeScreen();
            Assert.Equal(EGMODE.GMODE_ADJUSTSCREEN, game.GameMode);
            // Starts from a known scale, since earlier tests or saves may have left another one.
            game.setScaleScreenFactor(1.0f);
            // Stick left twice: two steps smaller.
            for (int i = 0; i < 2; i++)
                f.Input(game.adjustScreen.update, GameFixture.Pad(), GameFixture.Stick(-1, 0));
            // Two steps from 1.0 land within 0.0005 of 0.99 (three decimal places), so each step
            // is about 0.005.
            Assert.Equal(0.99f, GameFixture.Get<float>(game, "scaleScreenFactor"), 3);
            f.Frames(2);
            // A saves config.bin and returns to the menu.
            f.Press(game.adjustScreen.update, Buttons.A);
            Assert.Equal(EGMODE.GMODE_MENU, game.GameMode);
            // Reset in memory first, so the 0.99 read after loadConfig must come from the file.
            game.setScaleScreenFactor(1.0f);
            Assert.True(game.loadConfig());
            Assert.Equal(0.99f, GameFixture.Get<float>(game, "scaleScreenFactor"), 3);
            // Put back to 1.0 and saved, so later sign-ins start at full size.
            game.setScaleScreenFactor(1.0f);
            game.saveConfig();
        }

        [Fact]
        public void MenuPlayerModeDifficultyAndPlay()
        {
            f.ClearSaves();
            f.ToMenu();
            CMenuScreen m = game.menuScreen;
            // First press: two players, in the menu's mode and in the game loop.
            m.performePlayerMode();
            Assert.Equal(1, m.playerMode);
            Assert.Equal(2, game.gameLoop.players);
            Assert.True(m.buttonTwoPlayer.visible);
            // The first press may have shown the second-controller message when pad two is absent;
            // it is hidden by hand so it does not stay over the menu.
            m.performePlayerMode();
            m.mainLayout.getObjByName("secondControlerOverlay").visible = false;
            Assert.Equal(0, m.playerMode);
            Assert.Equal(1, game.gameLoop.players);
            // From the value left by ClearSaves and ToMenu, the first press lands on 2 (hard) and
            // the second on 0 (easy).
            m.performeDifficulty();
            Assert.Equal(2, m.difficulty);
            Assert.True(m.buttonHard.visible);
            m.performeDifficulty();
            Assert.Equal(0, m.difficulty);
            Assert.True(m.buttonEasy.visible);
            // With no saved game, Play starts level index 0 at the difficulty chosen in the menu.
            f.Play();
            Assert.Equal(0, game.gameLoop.difficulty);
            Assert.Equal(0, game.levelIndex);
            // Fly stops early if the mode leaves GMODE_GAME, so this assert shows the level kept
            // running.
            f.Fly(20, Buttons.A);
            Assert.Equal(EGMODE.GMODE_GAME, game.GameMode);
        }

        [Fact]
        public void SettingsThreeDSoundAndResetSavegame()
        {
            f.ClearSaves();
            f.ToMenu();
            CMenuScreen m = game.menuScreen;
            // Turning 3D on also dims the screen-size button to alpha 0.3.
            m.performe3DMode();
            Assert.True(GameActivity.modi3D);
            Assert.True(m.button3D.visible);
            Assert.Equal(0.3f, m.buttonScreen.alpha);
            m.performe3DMode();
            Assert.False(GameActivity.modi3D);
            Assert.True(m.button2D.visible);

            // Sound: all on, effects only, nothing, all on; each saved.
            m.performeSoundSettings();
            Assert.True(game.noMusic && !game.noSound && m.buttonFx.visible);
            Assert.Contains("noMusic=\"true\"", File.ReadAllText(f.SaveFile("config.bin")), StringComparison.OrdinalIgnoreCase);
            m.performeSoundSettings();
            Assert.True(game.noMusic && game.noSound && m.buttonNoSound.visible);
            m.performeSoundSettings();
            Assert.True(!game.noMusic && !game.noSound && m.buttonMusicFx.visible);
            f.Frames(2);

            // Reset: Cancel keeps the save, OK deletes it.
            game.gameLoop.players = 1;
            game.levelIndex = 3;
            game.saveCurrentLevelData();
            // Rereads the save so the menu knows the saved level.
            m.setButtonsFromSavedData();
            Assert.Equal(3, m.onePlayerSaveGameLevelIndex);
            m.performeReset();
            Assert.True(m.menuRequesterOverlay.visible);
            // Cancel only closes the requester; the save file stays.
            m.performeMenuRequesterCancel();
            Assert.False(m.menuRequesterOverlay.visible);
            Assert.True(File.Exists(f.SaveFile("gamestate")));
            m.performeReset();
            // OK deletes gamestate; -1 then marks that no one-player save exists, and the Play
            // caption replaces the resume one.
            m.performeMenuRequesterOK();
            Assert.False(File.Exists(f.SaveFile("gamestate")));
            Assert.Equal(-1, m.onePlayerSaveGameLevelIndex);
            Assert.True(m.buttonTextPlay.visible);
        }

        [Fact]
        public void PlayALevel()
        {
            f.ClearSaves();
            f.ToMenu();
            f.Play();
            CGameLoopScreen g = game.gameLoop;
            // A reference to the list object the private field holds now, so the counts below
            // follow what the game adds and removes.
            System.Collections.IList items = GameFixture.Get<System.Collections.IList>(g, "items");
            // A high godMod keeps the ship alive through the long flights below; the game-over
            // test sets it to 0 before dealing damage.
            g.player1.godMod = 1000;
            // Fly and fire until a formation is there and hit.
            for (int i = 0; i < 40 && g.player1.enemysKilled == 0; i++)
                f.Fly(25, Buttons.A);
            // Up to 40 rounds of 25 updates, 1000 in all, to get a first kill.
            Assert.True(CLevelLayoutObj.hotspots.Count(h => h.isThere) > 0);
            Assert.True(g.player1.bulletsFired > 0);
            Assert.True(g.player1.enemysKilled > 0);
            Assert.True(g.player1.score > 0);

            // Smart bomb on B's release.
            int bombs = g.player1.smartBombs;
            // B held before and not now is a release edge, which is what fires the smart bomb.
            f.Input(g.update, GameFixture.Pad(Buttons.B), GameFixture.Pad());
            Assert.Equal(bombs - 1, g.player1.smartBombs);

            // Shoot down the formation that drops the gun, then fly into the gun.
            CHotspot gun = CLevelLayoutObj.hotspots.First(h => h.itemGun);
            // Up to 600 rounds of two updates, steering under the first live enemy of the gun
            // formation until none of it is left.
            for (int i = 0; i < 600 && gun.count > 0; i++)
            {
                if (gun.isThere && gun.enemies.Count > 0)
                    g.player1.moveTo(gun.enemies[0].pos.X, g.player1.pos.Y);
                f.Fly(2, Buttons.A);
            }
            Assert.NotEmpty(items);
            int gunLevel = g.player1.weaponLevelGun;
            // The ship is moved onto the first item on each update until the list is empty or 40
            // tries pass.
            for (int i = 0; i < 40 && items.Count > 0; i++)
            {
                CItem item = (CItem)items[0];
                g.player1.moveTo(item.pos.X, item.pos.Y);
                f.Fly(1);
            }
            Assert.Empty(items);
            Assert.Equal(gunLevel + 1, g.player1.weaponLevelGun);

            // Skip to the end of the level: the ship flies out and the level-end menu opens.
            g.moveLevel(0, 62500 - GameFixture.Get<Vector2>(g, "levelPos").Y);
            CLayoutObjXNA levelEnd = GameFixture.Get<CLayoutObjXNA>(g, "levelEndLayout");
            for (int i = 0; i < 400 && !levelEnd.visible; i++)
                f.Fly(1);
            Assert.True(levelEnd.visible);
            // Read before resuming; the save stores it as a whole number, hence the int cast
            // below.
            float score = g.player1.score;
            // Resuming from the level end moves on to index 1 and writes the one-player save.
            g.performeLevelEndResume();
            Assert.Equal(1, game.levelIndex);
            Assert.False(levelEnd.visible);
            Assert.Equal(1, game.loadSavedLevelIndex(0));
            Assert.Contains("score=\"" + (int)score + "\"", File.ReadAllText(f.SaveFile("gamestate")));
            f.Fly(20, Buttons.A);
            Assert.Equal(EGMODE.GMODE_GAME, game.GameMode);
        }

        [Fact]
        public void PauseResumeRestartMainMenu()
        {
            f.ClearSaves();
            f.ToMenu();
            f.Play();
            CGameLoopScreen g = game.gameLoop;
            // Lambdas read the private fields afresh on each call.
            Func<bool> paused = () => GameFixture.Get<bool>(g, "pause");
            Func<float> levelY = () => GameFixture.Get<Vector2>(g, "levelPos").Y;
            f.Fly(20);
            f.Press(g.update, Buttons.Start);
            Assert.True(paused());
            float y = levelY();
            f.Fly(10);
            // While paused, ten updates leave the level position unchanged.
            Assert.Equal(y, levelY());
            // Resume is selected first.
            f.Press(g.update, Buttons.A);
            Assert.False(paused());
            f.Fly(10);
            Assert.True(levelY() > y);

            // Restart (one down) reloads the level from its start.
            f.Press(g.update, Buttons.Start);
            // A stick y of -1 moves the pause menu selection down, and +1 moves it up.
            f.Input(g.update, GameFixture.Pad(), GameFixture.Stick(0, -1));
            f.Press(g.update, Buttons.A);
            Assert.False(paused());
            // Restart reloads the level, so the position falls back below the one recorded after
            // the first flights.
            Assert.True(levelY() < y);
            Assert.Equal(EGMODE.GMODE_GAME, game.GameMode);

            // Main menu (one up from Resume).
            f.Press(g.update, Buttons.Start);
            f.Input(g.update, GameFixture.Pad(), GameFixture.Stick(0, 1));
            f.Press(g.update, Buttons.A);
            Assert.Equal(EGMODE.GMODE_MENU, game.GameMode);
            f.Frames(3);
        }

        [Fact]
        public void GameOverShowsStatsAsksNameSavesHighscores()
        {
            f.ClearSaves();
            f.ToMenu();
            f.Play();
            CGameLoopScreen g = game.gameLoop;
            f.Fly(10, Buttons.A);
            // The score is raised, then lives and godMod are set to 0 so the damage below kills.
            g.player1.addScore(5000);
            g.player1.lifes = 0;
            g.player1.godMod = 0;
            // An earlier end screen counted up to a higher score.
            game.levelEndScreen.currentLevelEndScore = 9999999;
            Console.SetIn(new StringReader("Ace\n"));
            g.player1.dealDamage(1000);
            Assert.True(g.player1.isDeath);
            // Fly stops as soon as the mode leaves GMODE_GAME, so the 100 updates only need to
            // last until game over.
            f.Fly(100);
            Assert.Equal(EGMODE.GMODE_GAMEOVER, game.GameMode);
            Assert.True(game.levelEndScreen.gameOver);
            int score = (int)g.player1.score;
            Assert.True(score >= 5000);
            // The name dialog answers on a later frame; then the list is saved.
            Assert.True(f.Until(() => !Guide.IsVisible && File.Exists(f.SaveFile("hs.bin"))));
            Assert.Equal("Ace", game.highscoreScreen.scoreList[0].name);
            Assert.Equal(score, game.highscoreScreen.scoreList[0].score);
            Assert.Contains("Score0=\"" + score + "\"", File.ReadAllText(f.SaveFile("hs.bin")));
            // The stats count up to the score.
            Assert.True(f.Until(() => Text(game.levelEndScreen.player1Score).EndsWith(" " + score), 400));
            game.levelEndScreen.performeMainMenu();
            Assert.Equal(EGMODE.GMODE_MENU, game.GameMode);
        }

        [Fact]
        public void TwoPlayersNeedASecondController()
        {
            f.ClearSaves();
            f.ToMenu();
            CMenuScreen m = game.menuScreen;
            CLayoutObjXNA message = m.mainLayout.getObjByName("secondControlerOverlay");
            // Only runs while pad two is absent; once ConnectPadTwo has attached it, it stays
            // connected for later runs.
            if (!GamePad.GetState(PlayerIndex.Two).IsConnected)
            {
                m.performePlayerMode();
                Assert.True(message.visible);
                // OK without a second pad goes back to one player.
                m.performeSecondControlerOKButton();
                Assert.False(message.visible);
                Assert.Equal(0, m.playerMode);
            }
            // Returns at once if pad two is already connected.
            f.ConnectPadTwo();
            m.performePlayerMode();
            Assert.False(message.visible);
            Assert.Equal(1, m.playerMode);
            f.Play();
            CGameLoopScreen g = game.gameLoop;
            Assert.Equal(2, g.players);
            f.Fly(40, Buttons.A);
            // Fly sets the same pad state on both indices, so both players fire.
            Assert.True(g.player1.bulletsFired > 0 && g.player2.bulletsFired > 0);
            g.player2.addScore(77);
            int score2 = (int)g.player2.score;
            // With two players, the level end writes gamestate2pl and no one-player file.
            g.performeLevelEndResume();
            Assert.Equal(1, game.loadSavedLevelIndex(1));
            Assert.Contains("scorep2=\"" + score2 + "\"", File.ReadAllText(f.SaveFile("gamestate2pl")));
            Assert.False(File.Exists(f.SaveFile("gamestate")));
            Assert.Equal(1, m.twoPlayerSaveGameLevelIndex);
        }

        [Fact]
        public void ContinueASavedGame()
        {
            f.ClearSaves();
            f.ToMenu();
            // From the cleared state one press gives difficulty 2, as in the menu test.
            game.menuScreen.performeDifficulty();
            f.Play();
            CGameLoopScreen g = game.gameLoop;
            g.player1.addScore(1234);
            g.player1.weaponLevelGun = 1;
            g.performeLevelEndResume();
            Assert.Equal(2, g.difficulty);

            // ToMenu signs in again, which rereads the save just written.
            f.ToMenu();
            CMenuScreen m = game.menuScreen;
            Assert.Equal(1, m.onePlayerSaveGameLevelIndex);
            Assert.True(m.buttonTextResume.visible);
            // The saved difficulty is locked.
            Assert.Equal(2, m.difficulty);
            // With a save present, the press leaves the saved difficulty unchanged.
            m.performeDifficulty();
            Assert.Equal(2, m.difficulty);
            f.Play();
            Assert.Equal(1, game.levelIndex);
            // Score, gun level and difficulty all come back from the save.
            Assert.Equal(1234, g.player1.score);
            Assert.Equal(1, g.player1.weaponLevelGun);
            Assert.Equal(2, g.difficulty);
            f.Fly(20, Buttons.A);
            Assert.Equal(EGMODE.GMODE_GAME, game.GameMode);
        }

        [Fact]
        public void HighscoreList()
        {
            f.ClearSaves();
            f.ToMenu();
            game.menuScreen.performeHighscore();
            Assert.Equal(EGMODE.GMODE_HIGHSCORE, game.GameMode);
            f.Frames(3);
            // A on the high-score list returns to the menu.
            f.Press(game.highscoreScreen.update, Buttons.A);
            Assert.Equal(EGMODE.GMODE_MENU, game.GameMode);
            f.Frames(2);
        }

        [Fact]
        public void AwardsEarnedShownAndSaved()
        {
            f.ClearSaves();
            f.ToMenu();
            Assert.False(game.achievment100k.isEarned);
            // 300000 reaches the 100k and 300k awards but not the 600k one.
            game.setAchievmentByScore(300000);
            Assert.True(game.achievment100k.isEarned && game.achievment300k.isEarned);
            Assert.False(game.achievment600k.isEarned);
            // The popups show over the menu.
            f.Frames(5);
            // The file lists unearned awards too, as False.
            string saved = WaitFile("ach.bin", "achievment300k=\"True\"");
            Assert.Contains("achievment600k=\"False\"", saved);
            game.menuScreen.performeAwards();
            Assert.Equal(EGMODE.GMODE_AWARDS, game.GameMode);
            f.Frames(3);
            // LeftShoulder leaves the awards screen.
            f.Press(game.awardsScreen.update, Buttons.LeftShoulder);
            Assert.Equal(EGMODE.GMODE_MENU, game.GameMode);
            // Reloading from ach.bin shows the earned state was saved.
            game.loadAchievements();
            Assert.True(game.achievment300k.isEarned);
            Assert.False(game.achievment600k.isEarned);
        }

        [Fact]
        public void HelpPages()
        {
            f.ToMenu();
            game.menuScreen.performeHelp();
            Assert.Equal(EGMODE.GMODE_HOWTOPLAY, game.GameMode);
            for (int page = 0; page < 3; page++)
            {
                Assert.Equal(page, game.helpScreen.currentHowToPlayScreenIndex);
                f.Frames(2);
                f.Press(game.helpScreen.update, Buttons.A);
            }
            Assert.Equal(EGMODE.GMODE_MENU, game.GameMode);
        }

        [Fact]
        public void TrialCapsTheLevelsAndBuyingStaysUnpaid()
        {
            f.ClearSaves();
            f.ToMenu();
            Assert.True(game.isTrial);
            // A game saved at the third level (index 2), which the trial does not finish.
            game.gameLoop.players = 1;
            // Saved for one player at index 2, so Play continues there.
            game.levelIndex = 2;
            game.saveCurrentLevelData();
            f.ToMenu();
            f.Play();
            CGameLoopScreen g = game.gameLoop;
            Assert.Equal(2, game.levelIndex);
            g.player1.godMod = 1000;
            // Jumps to the level end as in PlayALevel; in the trial this ends the game with the
            // demo headline instead of the level-end menu.
            g.moveLevel(0, 62500 - GameFixture.Get<Vector2>(g, "levelPos").Y);
            f.Fly(400);
            Assert.Equal(EGMODE.GMODE_GAMEOVER, game.GameMode);
            Assert.Equal("End of Demo - Thanks for playing", Text(game.levelEndScreen.headLine));

            // Exit in the trial offers the purchase; buying (Y) here buys nothing.
            f.ToMenu();
            game.menuScreen.performeExit();
            Assert.Equal(EGMODE.GMODE_PURCHASE, game.GameMode);
            f.Frames(2);
            f.Release(game.purchaseScreen.update, Buttons.Y);
            Assert.True(Guide.IsTrialMode);
            Assert.True(game.isTrial);
            Assert.Equal(EGMODE.GMODE_PURCHASE, game.GameMode);
        }

        [Fact]
        public void ShareWithoutLiveShowsTheMessageBox()
        {
            f.ToMenu();
            // Output is captured and restored in finally, so a failing call cannot leave standard
            // output redirected.
            TextWriter stdout = Console.Out;
            StringWriter console = new StringWriter();
            Console.SetOut(console);
            try
            {
                game.menuScreen.performeShare();
            }
            finally
            {
                Console.SetOut(stdout);
            }
            Assert.Contains("Please login to Xbox Live", console.ToString());
        }

        [Fact]
        public void NoSoundAndNoMusic()
        {
            f.ClearSaves();
            f.ToMenu();
            CMenuScreen m = game.menuScreen;
            // After ClearSaves the title music is expected to be playing in the menu.
            Assert.Equal(MediaState.Playing, MediaPlayer.State);
            m.performeSoundSettings();
            Assert.NotEqual(MediaState.Playing, MediaPlayer.State);
            // Music stays off in a level too, and the choice survives a new sign-in.
            f.Play();
            f.Fly(10, Buttons.A);
            Assert.NotEqual(MediaState.Playing, MediaPlayer.State);
            f.ToMenu();
            Assert.True(game.noMusic);
            // Second press turns effects off too; the next sign-in must bring both flags and the
            // matching button back from config.bin.
            m.performeSoundSettings();
            f.ToMenu();
            Assert.True(game.noMusic && game.noSound);
            Assert.True(m.buttonNoSound.visible);
            f.Play();
            f.Fly(10, Buttons.A);
            f.ToMenu();
            // Everything on again: the title music plays on the next menu update.
            m.performeSoundSettings();
            f.Frames(2);
            Assert.False(game.noMusic || game.noSound);
            Assert.Equal(MediaState.Playing, MediaPlayer.State);
        }

        [Fact]
        public void GermanTexts()
        {
            f.ToMenu();
            try
            {
                // The language flag is static, so finally sets it back and reloads the texts that
                // depend on it.
                ixleroCatalog.de = true;
                Assert.Equal(germanCatalog.strings[(int)MSG.MSG_IDLOADING], ixleroCatalog.getString(MSG.MSG_IDLOADING));
                Assert.NotEqual(englishCatalog.strings[(int)MSG.MSG_IDLOADING], germanCatalog.strings[(int)MSG.MSG_IDLOADING]);
                game.levelEndScreen.gameOver = false;
                game.levelEndScreen.reset();
                Assert.Equal(germanCatalog.strings[(int)MSG.MSG_IDVICTORY], Text(game.levelEndScreen.headLine));
                // The loading text is fetched in LoadContent, so it has to be reloaded after the
                // switch.
                game.loadingScreen.LoadContent(game.Content);
                Assert.Equal(germanCatalog.strings[(int)MSG.MSG_IDLOADING], game.loadingScreen.loading);
            }
            finally
            {
                ixleroCatalog.de = false;
                game.loadingScreen.LoadContent(game.Content);
                // Puts the level-end screen back in its game-over state after the victory reset
                // above.
                game.levelEndScreen.gameOver = true;
            }
        }

        [Fact]
        public void EveryLevelLoadsAndSpawnsAllItsFormations()
        {
            f.ToMenu();
            f.Play();
            CGameLoopScreen g = game.gameLoop;
            // Kept high enough to survive a flight through all 18 levels.
            g.player1.godMod = 100000;
            var types = new System.Collections.Generic.HashSet<string>();
            for (int level = 0; level < 18; level++)
            {
                // Loads each level index from 0 to 17 in place.
                g.loadLevel(level);
                Assert.NotEmpty(CLevelLayoutObj.hotspots);
                // Scroll the whole level in steps, letting each formation fly and shoot a while.
                for (int step = 0; step < 42 && CLevelLayoutObj.hotspots.Any(h => !h.isThere); step++)
                {
                    // 42 steps of 1500 cover 63000, just past the 62500 used as the level end
                    // elsewhere.
                    g.moveLevel(0, 1500);
                    f.Fly(10, Buttons.A);
                }
                // A failing formation is reported by its name.
                Assert.All(CLevelLayoutObj.hotspots, h => Assert.True(h.isThere, h.type.hotSpotName));
                foreach (CHotspot h in CLevelLayoutObj.hotspots)
                    types.Add(h.type.hotSpotName);
            }
            // Every formation but the two that have no spline (ENEMY1/12_FORMATION4_5).
            Assert.Equal(86, types.Count);
        }
    }
}
