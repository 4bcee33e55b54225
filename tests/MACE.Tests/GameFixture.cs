using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using MACE;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

// MonoGame 3.8.3 crashes on a second Game in one process: one game for the whole run, tests in turn.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MACE.Tests
{
    /// <summary>
    /// The one GameActivity, booted from the splash screen to the start screen, saving into a fresh
    /// temporary folder.
    /// </summary>
    public sealed class GameFixture : IDisposable
    {
        public const float Dt = 0.05f;
        public readonly GameActivity Game;
        public readonly string SaveDir;
        /// <summary>The game mode after each boot frame.</summary>
        public readonly List<EGMODE> Boot = new List<EGMODE>();

        public GameFixture()
        {
            string root = Directory.CreateTempSubdirectory("mace-tests").FullName;
            Environment.SetEnvironmentVariable("MACE_SAVE_DIR", root);
            SaveDir = Path.Combine(root, "MACESave");
            // The high-score name is read from standard input: empty input keeps the default name.
            Console.SetIn(new StringReader(""));
            Game = new GameActivity();
            VirtualGamePad.Attach(Game);
            for (int i = 0; i < 30 && Game.GameMode != EGMODE.GMODE_START; i++)
            {
                Game.RunOneFrame();
                Boot.Add(Game.GameMode);
            }
            // Lets the splash screen fade out (which releases it) before any test switches screens.
            Until(() => Game.splashScreen.backGround == null, 100);
        }

        public void Frames(int n)
        {
            for (int i = 0; i < n; i++)
                Game.RunOneFrame();
        }

        /// <summary>Runs frames until the condition holds (at most max frames); returns whether it did.</summary>
        public bool Until(Func<bool> done, int max = 200)
        {
            for (int i = 0; i < max && !done(); i++)
                Game.RunOneFrame();
            return done();
        }

        public static GamePadState Pad(params Buttons[] buttons)
        {
            return new GamePadState(Vector2.Zero, Vector2.Zero, 0, 0, buttons);
        }

        public static GamePadState Stick(float x, float y)
        {
            return new GamePadState(new Vector2(x, y), Vector2.Zero, 0, 0, new Buttons[0]);
        }

        /// <summary>Feeds one update of a screen the pad states "before" then "now" (button edges), on both pads.</summary>
        public void Input(Action<float> update, GamePadState before, GamePadState now)
        {
            Game.previousGamePadState[0] = Game.previousGamePadState[1] = before;
            Game.currentGamePadState[0] = Game.currentGamePadState[1] = now;
            update(Dt);
        }

        public void Press(Action<float> update, Buttons b) { Input(update, Pad(), Pad(b)); }
        public void Release(Action<float> update, Buttons b) { Input(update, Pad(b), Pad()); }

        public string SaveFile(string name) { return Path.Combine(SaveDir, name); }

        /// <summary>Deletes every save file: the next sign-in is a first run.</summary>
        public void ClearSaves()
        {
            if (Directory.Exists(SaveDir))
                foreach (string f in Directory.GetFiles(SaveDir))
                    File.Delete(f);
        }

        /// <summary>Presses Start on the start screen as the signed-in gamer, as CStartScreen does.</summary>
        public void SignIn()
        {
            Game.switchGameMode(EGMODE.GMODE_START);
            Game.startScreen.currentSignedInGamer = Gamer.SignedInGamers[PlayerIndex.One];
            Game.startScreen.initSaveGame(PlayerIndex.One);
            Frames(1);
        }

        /// <summary>
        /// Signs in again (rereading the save folder) and returns to a plain main menu: trial as the
        /// Guide says, no overlay, no pause or level-end menu left over, one player.
        /// </summary>
        public void ToMenu()
        {
            Until(() => !Guide.IsVisible);
            Guide.IsTrialMode = true;
            Game.isTrial = true;
            if (Game.gameLoop.players == 0)
                Game.gameLoop.players = 1;
            SignIn();
            Game.switchGameMode(EGMODE.GMODE_MENU);
            CMenuScreen m = Game.menuScreen;
            m.settingsOverlay.visible = false;
            m.menuRequesterOverlay.visible = false;
            m.mainLayout.getObjByName("secondControlerOverlay").visible = false;
            Game.gameLoop.performeResume();
            Get<DradeVia.CLayoutObjXNA>(Game.gameLoop, "levelEndLayout").visible = false;
            Frames(2);
        }

        /// <summary>From the menu: Play, the loading screen, A to start; returns in GMODE_GAME.</summary>
        public void Play()
        {
            Game.menuScreen.performePlay();
            Assert.True(Until(() => Game.loadingScreen.currentState == 3), "level never loaded");
            Press(Game.loadingScreen.update, Buttons.A);
            Assert.Equal(EGMODE.GMODE_GAME, Game.GameMode);
        }

        /// <summary>Updates the game loop n times with button b held (fire with A), drawing now and then.</summary>
        public void Fly(int n, params Buttons[] held)
        {
            for (int i = 0; i < n && Game.GameMode == EGMODE.GMODE_GAME; i++)
            {
                Input(Game.gameLoop.update, Pad(held), Pad(held));
                if (i % 20 == 0)
                    Frames(1);
            }
        }

        /// <summary>
        /// Plugs in controller two: the virtual pad's second controller, and one pass of SDL's event
        /// loop (which RunOneFrame does not run) so MonoGame sees it.
        /// </summary>
        public void ConnectPadTwo()
        {
            if (GamePad.GetState(PlayerIndex.Two).IsConnected)
                return;
            typeof(VirtualGamePad).GetMethod("Open", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            object platform = typeof(Microsoft.Xna.Framework.Game).GetField("Platform", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Game);
            platform.GetType().GetMethod("SdlRunLoop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(platform, null);
        }

        /// <summary>Reads a private field (the game keeps pause and menus private).</summary>
        public static T Get<T>(object o, string field)
        {
            return (T)o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        public void Dispose()
        {
            Game.Dispose();
        }
    }

    [CollectionDefinition("Game")]
    public class GameCollection : ICollectionFixture<GameFixture> { }
}
