/*
 * Exercises the game's rules through a shared fixture: each test builds objects or drives the
 * running game, then asserts the results. The layout tests load testLayout.xml into a fresh root
 * and check attribute loading, name search, hit tests, and how offsets and alpha spread through a
 * subtree. The parser, polygon, animation, spline and particle tests work only on objects made
 * inside the test. The save tests write and reread config, highscore, award and game state files
 * through the fixture's save paths. Several tests change static flags, textures or culture and put
 * them back in finally blocks, so later tests in the collection see the starting values.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DradeVia;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace MACE.Tests
{
    /// <summary>The rules the jobs rest on: layouts, parsing, hit tests, animation, splines, saves, trial.</summary>
    [Collection("Game")]
    public class RuleTests
    {
        /// <summary>
        /// Held for its helpers (ToMenu, Play, Fly, SaveFile, Get and the input helpers) and for
        /// the game object it carries.
        /// </summary>
        readonly GameFixture f;
        readonly GameActivity game;

        public RuleTests(GameFixture fixture)
        {
            f = fixture;
            game = f.Game;
        }

        /// <summary>
        /// Loads with XOffset 10 and YOffset 20, and every layout expectation below depends on
        /// these. For example, the button stored at 150,250 is hit-tested at 160,270.
        /// </summary>
        CLayoutObjXNA TestLayout()
        {
            CLayoutObjXNA root = new CLayoutObjXNA(game);
            root.load("testLayout.xml", 10, 20, 0, 0);
            return root;
        }

        [Fact]
        public void Layout_LoadsAttributesAndFindsExactNamesInTheSubtreeOnly()
        {
            CLayoutObjXNA root = TestLayout();
            CLayoutObjXNA button = root.getObjByName("button");
            // pos keeps the coordinates from the file, while the 10 and 20 given to load show up
            // only in XOffset and YOffset.
            Assert.Equal(new Vector2(150, 250), button.pos);
            Assert.Equal(10, button.XOffset);
            Assert.Equal(20, button.YOffset);
            Assert.False(button.visible);
            Assert.Equal(0.5f, button.alpha);
            Assert.Equal(480, button.Width);
            // The label's width is expected to equal the width of "Hello" measured with font1.
            Assert.Equal(game.font1.MeasureString("Hello").X, root.getObjByName("label").Width);
            // The label is fully opaque, while the button loads its 0.5.
            Assert.Equal(1f, root.getObjByName("label").alpha);

            // Depth first: the twin inside "other" comes before the later sibling.
            Assert.Equal(new Vector2(1, 2), root.getObjByName("twin").pos);
            // The search stays inside the subtree of the object it is called on: panel holds no
            // twin, and other holds no panel.
            Assert.Null(root.getObjByName("panel").getObjByName("twin"));
            Assert.Null(root.getObjByName("other").getObjByName("panel"));
            // Names match case-sensitively, so "Button" finds nothing.
            Assert.Null(root.getObjByName("Button"));
            // Searching a node for its own name returns that same node.
            Assert.Same(root.getObjByName("root"), root.getObjByName("root").getObjByName("root"));
        }

        [Fact]
        public void Layout_PointInObjCountsEdgesIgnoresVisibleNeedsAnImage()
        {
            CLayoutObjXNA root = TestLayout();
            CLayoutObjXNA button = root.getObjByName("button"); // hidden, 480x120 at 160,270
            Assert.True(button.pointInObj(160, 270));
            // The right and bottom edges count as inside: 160+480 = 640 and 270+120 = 390 both
            // hit, while 641 misses.
            Assert.True(button.pointInObj(640, 390));
            Assert.False(button.pointInObj(641, 390));
            // A point just left of x = 160 misses, even though its y lies inside the button's
            // range.
            Assert.False(button.pointInObj(159, 300));
            // The label is expected to miss here, while the hidden button above hits, so visible
            // plays no part in the test.
            Assert.False(root.getObjByName("label").pointInObj(170, 280));
        }

        [Fact]
        public void Layout_OffsetsAndAlphaWalkTheWholeSubtree()
        {
            CLayoutObjXNA root = TestLayout();
            CLayoutObjXNA panel = root.getObjByName("panel");
            // Adding 5,-5 starting at panel moves panel's subtree. The button's offsets go from
            // 10,20 to 15,15, while twin, outside panel, stays at 10.
            root.addOffsetIgnoreSpeedAll(panel, 5, -5);
            Assert.Equal(new Vector2(15, 15), new Vector2(root.getObjByName("button").XOffset, root.getObjByName("button").YOffset));
            Assert.Equal(10, root.getObjByName("twin").XOffset);
            // The hit test follows the new offsets: the button now starts at 150+15 = 165 and
            // 250+15 = 265.
            Assert.True(root.getObjByName("button").pointInObj(165, 265));

            // Setting from root reaches every node, twin included, and changes X only, so the
            // button's Y stays 15.
            root.setXOffsetIgnoreSpeedAll(root, -150);
            Assert.Equal(-150, root.getObjByName("twin").XOffset);
            Assert.Equal(15, root.getObjByName("button").YOffset);

            // setAlpha on panel reaches the label inside it but leaves other at 1.
            panel.setAlpha(0.3f);
            Assert.Equal(0.3f, root.getObjByName("label").alpha);
            Assert.Equal(1f, root.getObjByName("other").alpha);
        }

        [Fact]
        public void MiscHelper_ParsesAttributesWithZeroFalseOrEmptyDefaults()
        {
            XElement el = XElement.Parse("<a i=\"42\" bad=\"x\" f=\"1.5\" b=\"True\" e=\"\"/>");
            Assert.Equal(42, MiscHelper.parseIntegerOfElementAttribute(el, "i"));
            // A non-numeric value reads as 0 rather than throwing, and so does a missing
            // attribute.
            Assert.Equal(0, MiscHelper.parseIntegerOfElementAttribute(el, "bad"));
            Assert.Equal(0, MiscHelper.parseIntegerOfElementAttribute(el, "missing"));
            Assert.Equal(1.5f, MiscHelper.parseFloatOfElementAttribute(el, "f"));
            // An empty value reads as 0f.
            Assert.Equal(0f, MiscHelper.parseFloatOfElementAttribute(el, "e"));
            Assert.True(MiscHelper.parseBooleanOfElementAttribute(el, "b"));
            // Text that is not a boolean, such as "x", reads as false.
            Assert.False(MiscHelper.parseBooleanOfElementAttribute(el, "bad"));
            Assert.Equal("", MiscHelper.parseStringOfNodeAttribute(el, "missing"));
            // Where a comma is the decimal mark the game sets convertToComma, and "1.5" is still 1.5.
            System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
            try
            {
                // de-DE uses a comma as its decimal mark, so a parse tied to this culture would
                // not read "1.5" as 1.5. Both float readers are expected to still return 1.5 while
                // convertToComma is set.
                System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                GameActivity.convertToComma = true;
                Assert.Equal(1.5f, MiscHelper.parseFloatOfElementAttribute(el, "f"));
                Assert.Equal(1.5f, MiscHelper.parseFloatOfNamedNodeMapItem(el, "f"));
            }
            finally
            {
                // Restored in finally, so a failed assert leaves neither the culture nor the
                // static flag changed for later tests.
                System.Globalization.CultureInfo.CurrentCulture = culture;
                GameActivity.convertToComma = false;
            }
            // A node that is not an element (a leading comment) reads as empty.
            XNode first = XDocument.Parse("<!-- c --><a i=\"1\"/>").FirstNode;
            Assert.Equal(0, MiscHelper.parseIntegerOfElementAttribute(first, "i"));
            Assert.Equal("", MiscHelper.parseStringOfNamedNodeMapItem(first, "i"));

            // White at factor 0.5 scales all four channels: 255 becomes 127, so the result is
            // truncated rather than rounded.
            MiscHelper.getNewColorFromAlpha(Color.White, out Color half, 0.5f);
            Assert.Equal(new Color(127, 127, 127, 127), half);
            // With factor 1 the source alpha of 100 is kept and not raised to 255, so the result
            // alpha is the source alpha times the factor.
            MiscHelper.getNewColorFromAlpha(new Color(255, 255, 255, 100), out Color capped, 1f);
            Assert.Equal(100, capped.A);
        }

        [Fact]
        public void Vertices2D_PolygonRotationAndRectangleCorners()
        {
            // A flat bar 10 wide and 2 high around (5,5).
            CVertices2D bar = new CVertices2D(4);
            // The corners are (0,4), (10,4), (10,6) and (0,6), listed in order around the bar.
            bar.setPos(0, 0, 4);
            bar.setPos(1, 10, 4);
            bar.setPos(2, 10, 6);
            bar.setPos(3, 0, 6);
            // (1,5) lies inside; (5,1) is above the bar and (11,5) is past its right end.
            Assert.True(bar.Intersects(new Vector2(1, 5)));
            Assert.False(bar.Intersects(new Vector2(5, 1)));
            Assert.False(bar.Intersects(new Vector2(11, 5)));

            CVertices2D upright = new CVertices2D(4);
            // A quarter turn about (5,5) maps the 10x2 bar to a 2x10 upright one spanning x 4..6
            // and y 0..10, so (5,1) is now inside and (1,5) is outside.
            bar.getRotatedVertices(MathHelper.PiOver2, new Vector2(5, 5), upright);
            Assert.True(upright.Intersects(new Vector2(5, 1)));
            Assert.False(upright.Intersects(new Vector2(1, 5)));
            // translate shifts every vertex of upright by 100 in x, so its point (5,1) moves to
            // (105,1).
            upright.translate(new Vector2(100, 0));
            Assert.True(upright.Intersects(new Vector2(105, 1)));

            // Only the rectangle's corners count: a rectangle across the bar with no corner in it misses.
            Assert.False(bar.Intersects(new Rectangle(4, 0, 2, 10)));
            // This rectangle's top-left corner (9,5) lies inside the bar, so it counts as a hit.
            Assert.True(bar.Intersects(new Rectangle(9, 5, 10, 10)));

            // The target is made for 3 vertices, yet after the copy it is expected to test (1,5)
            // as inside, just like the 4-vertex bar.
            CVertices2D copy = new CVertices2D(3);
            bar.copyVerticesTo(copy);
            Assert.True(copy.Intersects(new Vector2(1, 5)));
        }

        [Fact]
        public void AnimObject_FramesLoopsAndKeyframes()
        {
            // Three 1x1 textures, told apart only by reference; they are disposed after the
            // keyframe checks.
            Texture2D[] tex = Enumerable.Range(0, 3).Select(i => new Texture2D(game.GraphicsDevice, 1, 1)).ToArray();
            // Three frames at 10 fps, played once: the last frame stays and the end is reported once.
            CAnimObject once = new CAnimObject(game);
            once.init(tex, 3, 10, 1);
            Assert.Same(tex[0], once.getTexture());
            // 0.15 s falls in the second frame's span (0.1 to 0.2 s).
            once.update(0.15f);
            Assert.Same(tex[1], once.getTexture());
            // A further 0.2 s reaches 0.35 s, past the 0.3 s that three frames last. End and
            // stopped are set, and frame 2 stays.
            once.update(0.2f);
            Assert.True(once.isEnd() && once.stopped);
            Assert.Same(tex[2], once.getTexture());
            // isEnd is true for one update only; the next update clears it while frame 2 stays
            // shown.
            once.update(0.1f);
            Assert.False(once.isEnd());
            Assert.Same(tex[2], once.getTexture());

            CAnimObject forever = new CAnimObject(game);
            // With -1 it loops forever. 0.3 s is exactly one pass of three 0.1 s frames, so it
            // wraps to frame 0 without stopping.
            forever.init(tex, 3, 10, -1);
            forever.update(0.3f);
            Assert.Same(tex[0], forever.getTexture());
            Assert.False(forever.stopped);

            // Keyframes [texture, seconds]; the last keyframe is never shown.
            float[][] kf = { new[] { 0f, 0.1f }, new[] { 2f, 0.2f }, new[] { 1f, 0.1f } };
            CAnimObject keyed = new CAnimObject(game);
            // After 0.1 s the first keyframe's time is used up, and the second keyframe names
            // texture 2.
            keyed.init(kf, 3, tex, false);
            keyed.update(0.1f);
            Assert.Same(tex[2], keyed.getTexture());
            // Another 0.2 s ends the second keyframe. Without looping, the animation ends and
            // keeps texture 2 instead of showing the last keyframe's texture 1.
            keyed.update(0.2f);
            Assert.True(keyed.isEnd());
            Assert.Same(tex[2], keyed.getTexture());
            CAnimObject looped = new CAnimObject(game);
            // The same keyframes with looping report the end at the same point but go back to the
            // first keyframe's texture 0.
            looped.init(kf, 3, tex, true);
            looped.update(0.1f);
            looped.update(0.2f);
            Assert.True(looped.isEnd());
            Assert.Same(tex[0], looped.getTexture());
            foreach (Texture2D t in tex)
                t.Dispose();

            // A frame list ("files", a string asset) that ends with a newline, beside its one frame.
            string dir = Path.Combine(AppContext.BaseDirectory, "Content", "testAnim");
            Directory.CreateDirectory(dir);
            // The single frame is a copy of an existing built texture, so the content loader can
            // read it as a.
            File.Copy(Path.Combine(AppContext.BaseDirectory, "Content", "gfx", "awards", "1.xnb"), Path.Combine(dir, "a.xnb"), true);
            // The body is built first so its length is known when the header is written.
            MemoryStream body = new MemoryStream();
            BinaryWriter w = new BinaryWriter(body);
            w.Write((byte)1);
            w.Write("Microsoft.Xna.Framework.Content.StringReader");
            w.Write(0);
            w.Write((byte)0);
            w.Write((byte)1);
            // The trailing newline must not yield a second, empty frame name; the count of 1
            // checked below confirms this.
            w.Write("a.png\n");
            w.Flush();
            using (BinaryWriter xnb = new BinaryWriter(File.Create(Path.Combine(dir, "files.xnb"))))
            {
                xnb.Write("XNBd"u8.ToArray());
                xnb.Write((byte)5);
                xnb.Write((byte)0);
                // The 10 counts the header bytes written before the body: four magic bytes, two
                // single bytes and this four-byte int.
                xnb.Write(10 + (int)body.Length);
                xnb.Write(body.ToArray());
            }
            CAnimObject listed = new CAnimObject(game);
            // Loads the frames by folder name at 10 fps, looping.
            listed.init("testAnim", 10, -1);
            // Get reads the private count field.
            Assert.Equal(1, GameFixture.Get<int>(listed, "count"));
            Assert.NotNull(listed.getTexture());
        }

        [Fact]
        public void CubicSpline_PassesThroughItsPoints()
        {
            CubicSpline spline = new CubicSpline();
            // With no points added, create is expected to throw.
            Assert.ThrowsAny<Exception>(() => spline.create());
            spline.addPoint(0, 0);
            spline.addPoint(10, 20);
            spline.addPoint(30, 10);
            // With three points and 4 steps per segment, interpolate gives 2*4+1 = 9 points: four
            // for each of the two segments plus the end point.
            Vector2[] p = spline.interpolate(4);
            Assert.Equal(9, p.Length);
            Assert.Equal(new Vector2(0, 0), p[0]);
            // Index 4 is the second control point and index 8 the third, each matched to 3 decimal
            // places.
            Assert.Equal(10, p[4].X, 3);
            Assert.Equal(20, p[4].Y, 3);
            Assert.Equal(30, p[8].X, 3);
            Assert.Equal(10, p[8].Y, 3);

            // Points on a line give a straight, evenly spaced curve.
            spline.reset();
            spline.addPoint(0, 0);
            spline.addPoint(10, 10);
            // Two points with 2 steps give three points, and the middle one is at (5,5).
            Vector2[] line = spline.interpolate(2);
            Assert.Equal(5, line[1].X, 3);
            Assert.Equal(5, line[1].Y, 3);
        }

        [Fact]
        public void Config_SavesAndLoadsAndAnUnreadableFileIsAFirstRun()
        {
            f.ToMenu();
            game.noMusic = true;
            game.noSound = false;
            game.setScaleScreenFactor(0.85f);
            // Saves the changed values, then alters them in memory so that only the reload can
            // bring them back.
            game.saveConfig();
            game.noMusic = false;
            game.setScaleScreenFactor(1f);
            Assert.True(game.loadConfig());
            Assert.True(game.noMusic);
            Assert.False(game.noSound);
            // Get reads the private scaleScreenFactor field.
            Assert.Equal(0.85f, GameFixture.Get<float>(game, "scaleScreenFactor"), 3);

            // A file that is not XML makes loadConfig return false and leaves noMusic false.
            File.WriteAllText(f.SaveFile("config.bin"), "not xml");
            Assert.False(game.loadConfig());
            Assert.False(game.noMusic);
            // Scale factors out of range are clamped to 0.8..1.
            File.WriteAllText(f.SaveFile("config.bin"), "<config scaleScreenFactor=\"0.5\"/>");
            Assert.True(game.loadConfig());
            Assert.Equal(0.8f, GameFixture.Get<float>(game, "scaleScreenFactor"), 3);
            // Saves 1 again so later tests read a scale of 1.
            game.setScaleScreenFactor(1f);
            game.saveConfig();
        }

        [Fact]
        public void Highscores_InsertInOrderKeepTenSaveAndLoad()
        {
            f.ClearSaves();
            f.ToMenu();
            CHighscoreScreen hs = game.highscoreScreen;
            // The fresh list has 100 at the top.
            Assert.Equal(100, hs.scoreList[0].score);
            // A tie with the lowest entry does not qualify: no name is asked for.
            hs.setScore(10);
            Assert.False(Guide.IsVisible);
            // playerName is stored, not the name argument, so the entry shows "Mid".
            game.playerName = "Mid";
            hs.setHighscoreForName(55, "ignored");
            Assert.Equal(10, hs.scoreList.Count);
            // 55 goes to index 5, above 50, which moves down to 6. The list stays at ten entries,
            // so the former last entry, 10, drops off and 20 becomes last.
            Assert.Equal("Mid", hs.scoreList[5].name);
            Assert.Equal(50, hs.scoreList[6].score);
            Assert.Equal(20, hs.scoreList[9].score);
            // Clearing the lists in memory and then reloading shows that the insertion was saved
            // to disk.
            hs.resetHighscoreLists();
            game.loadHighscore();
            Assert.Equal(55, hs.scoreList[5].score);
            Assert.Equal(20, hs.scoreList[9].score);

            // Without hs.bin, loading gives the starting list again, with 50 at index 5.
            File.Delete(f.SaveFile("hs.bin"));
            game.loadHighscore();
            Assert.Equal(50, hs.scoreList[5].score);
        }

        [Fact]
        public void Awards_ThresholdsAndAMissingFileClearsThem()
        {
            f.ClearSaves();
            f.ToMenu();
            // One below each lowest threshold earns nothing: 99999 < 100000 and 999 < 1000.
            game.setAchievmentByScore(99999);
            game.setAchievmentByKills(999);
            Assert.False(game.achievment100k.isEarned || game.achievment1kKills.isEarned);
            // 600000 earns all three score awards at once, and 7500 earns both kill awards.
            game.setAchievmentByScore(600000);
            game.setAchievmentByKills(7500);
            Assert.True(game.achievment100k.isEarned && game.achievment300k.isEarned && game.achievment600k.isEarned);
            Assert.True(game.achievment1kKills.isEarned && game.achievment7_5kKills.isEarned);
            System.Threading.Thread.Sleep(200);
            File.Delete(f.SaveFile("ach.bin"));
            // Loading with ach.bin gone clears the earned flags.
            game.loadAchievements();
            Assert.False(game.achievment100k.isEarned || game.achievment7_5kKills.isEarned);
        }

        [Fact]
        public void Gamestate_RestoresThePlayerOrStartsANewGame()
        {
            f.ClearSaves();
            f.ToMenu();
            CGameLoopScreen g = game.gameLoop;
            g.players = 2;
            g.loadLevel(0);
            // Right after ClearSaves no saved level exists, which reads as -1, while the
            // difficulty index reads 1.
            Assert.Equal(-1, game.loadSavedLevelIndex(1));
            Assert.Equal(1, game.loadSavedDifficultyIndex(1));
            game.levelIndex = 4;
            g.setLevelDifficultyFromIndex(2);
            g.player1.lifes = 2;
            g.player1.smartBombs = 7;
            g.player1.weaponLevelLaser = 3;
            // The primary weapon is picked from the laser by weapon level; the level of 3 set
            // above feeds this call.
            g.player1.bulletType = g.getBulletTypeFromLevel(g.player1, g.bulletLaser);
            g.player1.secondBulletType = g.bulletRocket;
            g.player2.isDeath = true;
            g.player2.score = 321;
            game.saveCurrentLevelData();

            // Reloads into the same objects, so each assert below checks a field that was restored
            // from the file.
            game.loadCurrentLevelData();
            Assert.Equal(4, game.levelIndex);
            Assert.Equal(2, g.difficulty);
            Assert.Equal(2, g.player1.lifes);
            Assert.Equal(7, g.player1.smartBombs);
            Assert.Equal(3, g.player1.weaponLevelLaser);
            Assert.Equal(EITEM.LASER, g.player1.bulletType.type);
            Assert.Same(g.bulletRocket, g.player1.secondBulletType);
            Assert.True(g.player2.isDeath);
            // A player saved as dead comes back with health 0.
            Assert.Equal(0, g.player2.health);
            Assert.Equal(321, g.player2.score);

            // Without a file (or with an unreadable one) it is a new game at the first level.
            File.WriteAllText(f.SaveFile("gamestate2pl"), "garbage");
            // The unreadable file reads like no file at all, giving -1.
            Assert.Equal(-1, game.loadSavedLevelIndex(1));
            game.loadCurrentLevelData();
            Assert.Equal(0, game.levelIndex);
            // These are the new-game values: 5 lives, 3 smart bombs and no second weapon.
            Assert.Equal(5, g.player1.lifes);
            Assert.Equal(3, g.player1.smartBombs);
            Assert.Null(g.player1.secondBulletType);
            // Back to one player, so later tests start from single play.
            g.players = 1;
        }

        [Fact]
        public void Trial_OnlyTheTrialEndsAtTheThirdLevelAndMenuBackOffersThePurchase()
        {
            f.ClearSaves();
            f.ToMenu();
            game.menuScreen.performePlay();
            // Until polls until the loading screen reaches state 3, and fails the test if it never
            // does.
            Assert.True(f.Until(() => game.loadingScreen.currentState == 3));
            // Cleared before starting, so the test checks that the full game carries on past the
            // third level.
            game.isTrial = false;
            f.Press(game.loadingScreen.update, Microsoft.Xna.Framework.Input.Buttons.A);
            CGameLoopScreen g = game.gameLoop;
            game.levelIndex = 2;
            // Index 2 is the third level.
            g.loadLevel(2);
            // godMod keeps the player alive while the frames below are flown.
            g.player1.godMod = 1000;
            // Moves the level forward so that its end comes within the 400 frames flown below.
            g.moveLevel(0, 62500);
            CLayoutObjXNA levelEnd = GameFixture.Get<CLayoutObjXNA>(g, "levelEndLayout");
            for (int i = 0; i < 400 && !levelEnd.visible; i++)
                f.Fly(1);
            Assert.True(levelEnd.visible);
            // With isTrial false, reaching the level end leaves the game in GMODE_GAME.
            Assert.Equal(EGMODE.GMODE_GAME, game.GameMode);

            // Back on the menu: the trial goes to the purchase screen, the full game to the start.
            f.ToMenu();
            f.Release(game.menuScreen.update, Microsoft.Xna.Framework.Input.Buttons.Back);
            Assert.Equal(EGMODE.GMODE_PURCHASE, game.GameMode);
            f.ToMenu();
            game.isTrial = false;
            f.Release(game.menuScreen.update, Microsoft.Xna.Framework.Input.Buttons.Back);
            Assert.Equal(EGMODE.GMODE_START, game.GameMode);
            // Guide still reports trial mode, so only the game's own isTrial flag decides between
            // purchase and start.
            Assert.True(Guide.IsTrialMode);
        }

        [Fact]
        public void Enemies_PivotsHitBoxesAndFiring()
        {
            f.ToMenu();
            f.Play();
            CGameLoopScreen g = game.gameLoop;
            CHotspot spot = CLevelLayoutObj.hotspots[0];

            // Boss sprites turn about the centre of their texture, square or not.
            Texture2D wide = new Texture2D(game.GraphicsDevice, 200, 100);
            // The original textures are kept so that finally can put them back.
            Texture2D boss1 = g.boss1Texture[0], boss2 = g.boss2Texture[2];
            try
            {
                g.boss1Texture[0] = g.boss2Texture[2] = wide;
                CEnemyBoss1 b1 = new CEnemyBoss1(game);
                b1.init(spot, 0);
                // The 200x100 texture gives the origin (100,50), half of each side.
                Assert.Equal(new Vector2(100, 50), b1.origin);
                CEnemyBoss2 b2 = new CEnemyBoss2(game);
                b2.init(spot, 0);
                Assert.Equal(new Vector2(100, 50), b2.origin);
            }
            finally
            {
                g.boss1Texture[0] = boss1;
                g.boss2Texture[2] = boss2;
                wide.Dispose();
            }

            // Tower 4's turret is drawn centred at pos + (56, -12); its hit box is centred there too.
            CEnemyTower4 tower = new CEnemyTower4(game) { texture = g.tower4Texture, pos = new Vector2(500, 500) };
            // The expected centre is 500+56 = 556 and 500-12 = 488.
            Assert.Equal(new Point(556, 488), tower.getClipRect().Center);

            // Boss 3's second bullet is sized from its own animation.
            Assert.Same(g.bulletGunBoss3_1.anim.getTexture(), g.bulletGunBoss3_1.image);

            // V formation 11: index 3 fires only while its time is between 1.3 and 1.8 s.
            CHotspotType v11 = g.hotSpotTypes.First(t => t.type == EFORMATIONSTYPE.V_FORMATION11);
            // The hotspot is built from the V11 type, and index 3 picks this member's firing
            // window.
            CEnemy member = new CEnemy(game) { hotspot = new CHotspot(v11, null), index = 3, pos = new Vector2(500, 500) };
            // 1.5 s lies inside the window; 1.0 s comes before it and 3.0 s after it.
            Assert.True(g.isShooting(member, 1.5f));
            Assert.False(g.isShooting(member, 1.0f));
            Assert.False(g.isShooting(member, 3.0f));

            // Enemy 2 fires bursts of five, then waits.
            CEnemy2 e2 = new CEnemy2(game) { hotspot = spot, bulletType = g.bulletGunEnemy1, isThere = true, pos = new Vector2(500, 300) };
            for (int i = 0; i < 6; i++)
            {
                // The shot timer is reset on each pass so the timer never blocks a shot. Six calls
                // still give only five bullets because the burst ends.
                e2.curshootSpeed = 0;
                e2.shoot();
            }
            Assert.Equal(5, g.bullets.Count(b => b.enemy == e2));
            // After the burst the wait timer is set to 2.
            Assert.Equal(2, e2.nextBurstTimer);
        }

        [Fact]
        public void Bullets_HomingFollowsItsTargetAndHitsSkipRemovedBullets()
        {
            f.ToMenu();
            f.Play();
            CGameLoopScreen g = game.gameLoop;
            g.player1.godMod = 1000;

            // A homing rocket locked on an enemy aims at where the enemy is now.
            CEnemy target = new CEnemy(game) { isThere = true, pos = new Vector2(800, 400) };
            // targetTime 0 and no target at first; the first update runs with nothing locked.
            CBullet rocket = new CBullet(game) { type = g.bulletRocket, isThere = true, pos = new Vector2(1000, 1200), targetTime = 0, player = g.player1 };
            rocket.update(0.01f);
            rocket.target = target;
            rocket.update(0.01f);
            target.pos = new Vector2(1500, 600);
            // The target moves after the lock, so the next update must aim at its new spot.
            rocket.update(0.01f);
            // (less one frame of scrolling)
            Assert.Equal(1500, rocket.targetPos.X);
            Assert.InRange(rocket.targetPos.Y, 590, 600);

            // A bullet removed earlier in the frame does not keep later bullets from hitting.
            System.Collections.Generic.List<CEnemy> enemies = GameFixture.Get<System.Collections.Generic.List<CEnemy>>(g, "enemies");
            // Picks a live, collidable enemy whose Y lies between 300 and 1200.
            Func<CEnemy> onScreen = () => enemies.FirstOrDefault(e => e.isThere && e.health > 0 && e.hotspot.type.collidable && e.pos.Y > 300 && e.pos.Y < 1200);
            // Flies at most 600 frames until such an enemy appears.
            for (int i = 0; i < 600 && onScreen() == null; i++)
                f.Fly(1);
            CEnemy enemy = onScreen();
            Assert.NotNull(enemy);
            Point centre = enemy.getClipRect().Center;
            Rectangle col = g.bulletGun.colRect;
            CBullet removed = new CBullet(game) { type = g.bulletGun };
            CBullet hit = new CBullet(game) { type = g.bulletGun, isThere = true, player = g.player1, damage = 1,
                pos = new Vector2(centre.X - col.X - col.Width / 2, centre.Y - col.Y - col.Height / 2) };
            // removed is never marked isThere and sits first in the list, ahead of hit; it is
            // taken out again after the update.
            g.bullets.Insert(0, removed);
            g.bullets.Add(hit);
            // One game update with two idle pads.
            f.Input(t => g.update(0.001f), GameFixture.Pad(), GameFixture.Pad());
            g.bullets.Remove(removed);
            // hit reached the enemy and is used up despite the earlier removed bullet.
            Assert.False(hit.isThere);
        }

        [Fact]
        public void Player_ShieldTakesHitsUpToItsStrength()
        {
            f.ToMenu();
            f.Play();
            CPlayer p = game.gameLoop.player1;
            // With godMod at 0 the damage below is applied.
            p.godMod = 0;
            p.health = 100;
            p.shield = 20;
            // 20 damage against a shield of 20: the shield takes all of it, and health stays 100.
            p.dealDamage(20);
            Assert.Equal(0, p.shield);
            Assert.Equal(100, p.health);
            // What the shield cannot hold goes to health; without a shield all of it does.
            p.shield = 10;
            // A shield of 10 takes 10 of the 30; the other 20 brings health down to 80.
            p.dealDamage(30);
            Assert.Equal(80, p.health);
            // The shield is now 0, so all 5 go to health, leaving 75.
            p.dealDamage(5);
            Assert.Equal(75, p.health);
        }

        [Fact]
        public void Particles_EmitAtAPointWithinTheirRanges()
        {
            Texture2D tex = new Texture2D(game.GraphicsDevice, 1, 1);
            CParticleEmitter em = new CParticleEmitter(game);
            // The velocity ranges are -100..-50 in x and 10..20 in y, and the scale is 1, as the
            // loop below checks.
            em.init(tex, Vector2.Zero, Vector2.Zero, new Vector2(-100, 10), new Vector2(-50, 20), 1, 1, 1);
            for (int i = 0; i < 5; i++)
                em.emitt(new Vector2(5, 5));
            // Get reads the private drops array.
            CParticle[] drops = GameFixture.Get<CParticle[]>(em, "drops");
            Assert.Equal(5, drops.Count(d => d.isThere));
            foreach (CParticle d in drops.Where(d => d.isThere))
            {
                Vector2 v = GameFixture.Get<Vector2>(d, "velocity");
                Assert.InRange(v.X, -100, -50);
                Assert.InRange(v.Y, 10, 20);
                Assert.Equal(1f, d.scale);
                // Every particle starts at the point it was emitted from.
                Assert.Equal(new Vector2(5, 5), d.pos);
            }
            tex.Dispose();
        }

        [Fact]
        public void ThreeD_SceneOffsetHoldsAcrossDraws()
        {
            f.ToMenu();
            f.Play();
            CGameLoopScreen g = game.gameLoop;
            // The offset is recorded before drawing so it can be compared afterwards.
            float x = g.mainLayout.XOffset;
            try
            {
                GameActivity.modi3D = true;
                GameActivity.inGameXOffset = 10;
                // Three draws check that the 3D offset does not build up from one frame to the
                // next.
                for (int i = 0; i < 3; i++)
                    g.draw(Color.White);
            }
            finally
            {
                // The static flags are cleared in finally so later tests draw in 2D.
                GameActivity.modi3D = false;
                GameActivity.inGameXOffset = 0;
            }
            // After three draws the layout offset is unchanged.
            Assert.Equal(x, g.mainLayout.XOffset);
        }
    }
}
