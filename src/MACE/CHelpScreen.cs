/*
 * Runs the how-to-play sequence of three layouts loaded from XML. LoadContent builds the layouts
 * and fills named labels with catalog strings, and it must run before draw. update advances one
 * screen per finished touch or A press, fading the previous screen out over half a second. It
 * returns to the menu after the last screen or on Back. draw shows the current screen and lays the
 * previous one over it, with brightness set by howToPlayAlpha.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using DradeVia;
namespace MACE
{
    public class CHelpScreen
    {
        public GameActivity mainGame;
        public SpriteBatch spriteBatch;

        public CLayoutObjXNA[] howToPlayLayout = null;
        /// <summary>
        /// Index into howToPlayLayout; update keeps it within 0..howToPlayScreens-1.
        /// </summary>
        public int currentHowToPlayScreenIndex = 0;

        /// <summary>
        /// Fade of the previous screen's overlay: 1 right after advancing, then falling to 0 at 2
        /// per second.
        /// </summary>
        public float howToPlayAlpha = 0;
        public int howToPlayScreens;


     	public void reset()
        {
            howToPlayAlpha=1;
            currentHowToPlayScreenIndex = 0;
        }


        public CHelpScreen(GameActivity mGame)
        {
            mainGame = mGame;
            spriteBatch = mainGame.spriteBatch;
            howToPlayScreens = 3;
            howToPlayAlpha = 0;
            currentHowToPlayScreenIndex = 0;
        }

        public void LoadContent(ContentManager Content)
        {
            // The array length follows howToPlayScreens, which the constructor sets to 3, and all
            // three slots are filled below.
            howToPlayLayout = new CLayoutObjXNA[howToPlayScreens];
            howToPlayLayout[0] = new CLayoutObjXNA(mainGame);
            howToPlayLayout[0].load("howToPlay1.xml", 0, 0, 0, 0);

            CLayoutObjXNA label;


            // A null lookup is skipped, so a layout may omit any of these names.
            label = howToPlayLayout[0].getObjByName("score");
            if(label!=null)
              label.setText(ixleroCatalog.getString(MSG.MSG_IDHTPSCORE));
            label = howToPlayLayout[0].getObjByName("lives");
            if (label != null)
                label.setText(ixleroCatalog.getString(MSG.MSG_IDHTPLIVES));
            label = howToPlayLayout[0].getObjByName("health");
            if (label != null)
                label.setText(ixleroCatalog.getString(MSG.MSG_IDHTPHEALTH));


            label = howToPlayLayout[0].getObjByName("playermove");
            if (label != null)
                label.setText(ixleroCatalog.getString(MSG.MSG_IDHTPPLAYERCONTROL));
            label = howToPlayLayout[0].getObjByName("pause");
            if (label != null)
                label.setText(ixleroCatalog.getString(MSG.MSG_IDPAUSEPAUSETEXT));
            label = howToPlayLayout[0].getObjByName("bomb");
            if (label != null)
                label.setText(ixleroCatalog.getString(MSG.MSG_IDHTPBOMB));
            label = howToPlayLayout[0].getObjByName("bombs");
            if (label != null)
                label.setText(ixleroCatalog.getString(MSG.MSG_IDHTPBOMBS));
            label = howToPlayLayout[0].getObjByName("fire");
            if (label != null)
                label.setText(ixleroCatalog.getString(MSG.MSG_IDHTPFIRE));




            howToPlayLayout[1] = new CLayoutObjXNA(mainGame);
            howToPlayLayout[1].load("howToPlay2.xml", 0, 0, 0, 0);

            label = howToPlayLayout[1].getObjByName("weaponsUpgrade");
            if (label != null)
                label.setText(ixleroCatalog.getString(MSG.MSG_IDHTPWEAPONUPGRADE));
            label = howToPlayLayout[1].getObjByName("specialItems");
            if (label != null)
                label.setText(ixleroCatalog.getString(MSG.MSG_IDHTPSPECIALITEMS));
            label = howToPlayLayout[1].getObjByName("shield");
            if (label != null)
                label.setText(ixleroCatalog.getString(MSG.MSG_IDHTPSHIELD));
            label = howToPlayLayout[1].getObjByName("companion");
            if (label != null)
                label.setText(ixleroCatalog.getString(MSG.MSG_IDHTPCOMPANION));
            label = howToPlayLayout[1].getObjByName("rocket");
            if (label != null)
                label.setText(ixleroCatalog.getString(MSG.MSG_IDHTPROCKET));
            // The second screen reuses the bomb and health strings of the first.
            label = howToPlayLayout[1].getObjByName("bomb");
            if (label != null)
                label.setText(ixleroCatalog.getString(MSG.MSG_IDHTPBOMB));

            label = howToPlayLayout[1].getObjByName("health");
            if (label != null)
                label.setText(ixleroCatalog.getString(MSG.MSG_IDHTPHEALTH));
            label = howToPlayLayout[1].getObjByName("1up");
            if (label != null)
                label.setText(ixleroCatalog.getString(MSG.MSG_IDHTP1UP));



            // The third layout is shown as loaded, with no labels set.
            howToPlayLayout[2] = new CLayoutObjXNA(mainGame);
            howToPlayLayout[2].load("howToPlay3.xml", 0, 0, 0, 0);


        }

        public void draw(Color defaultSceneColor)
        {

            // Copy of the scene colour whose channels are rewritten below for the overlay.
            Color color = new Color((int)defaultSceneColor.R, (int)defaultSceneColor.G, (int)defaultSceneColor.B, (int)defaultSceneColor.A);
            

            spriteBatch.Begin(GameActivity.orthoMatrix);

            howToPlayLayout[currentHowToPlayScreenIndex].drawAll(defaultSceneColor);
            
            // Overlay colour: alpha comes from howToPlayAlpha, capped at the scene alpha, and R, G
            // and B are set equal to it. Example: howToPlayAlpha 0.5 with scene alpha 255 gives
            // (127, 127, 127, 127).
            color.A = (byte)(howToPlayAlpha * 255);
            if (color.A > defaultSceneColor.A) color.A = defaultSceneColor.A;
            color.R = color.G = color.B = color.A;

            // Screen 0 has no previous screen, so it is drawn without an overlay.
            if (currentHowToPlayScreenIndex == 1)
            {
                howToPlayLayout[0].drawAll(color);
            }
            else if (currentHowToPlayScreenIndex == 2)
            {
                howToPlayLayout[1].drawAll(color);



            }

            spriteBatch.End();
        }

        /// <summary>
        /// Allows the game component to update itself.
        /// </summary>
        /// <param name="time">Elapsed time in seconds.</param>
        public void update(float time)
        {
            // A counts only on the frame it goes down, checked against previousGamePadState; Back
            // on the first pad leaves at once.
            bool advancePressed = false;
            if (mainGame.currentGamePadState != null)
                if (mainGame.currentGamePadState[0].IsConnected)
                {
                    if (mainGame.currentGamePadState[0].IsButtonDown(Buttons.A))
                        if (!mainGame.previousGamePadState[0].IsButtonDown(Buttons.A))
                            advancePressed = true;
                    if (mainGame.currentGamePadState[0].IsButtonDown(Buttons.Back))
                        if (!mainGame.previousGamePadState[0].IsButtonDown(Buttons.Back))
                        {
                            howToPlayAlpha = 0;
                            mainGame.switchGameMode(EGMODE.GMODE_MENU);
                            return;
                        }
                }

            // Fading at 2 per second takes the overlay from 1 to 0 in 0.5 s, after which it is
            // held at 0.
            if (howToPlayAlpha > 0)
                howToPlayAlpha -= (time*2);
            if (howToPlayAlpha < 0)
                howToPlayAlpha = 0;

            // Advancing happens when a touch ends (touched last frame, none now) or when A was
            // pressed.
            if ((!mainGame.currentToucheState.AnyTouch() && mainGame.previouseToucheState.AnyTouch())||advancePressed)
            {
                currentHowToPlayScreenIndex++;
                howToPlayAlpha = 1;
                // Past the last screen, the index is held at the last one and the game returns to
                // the menu.
                if(currentHowToPlayScreenIndex>howToPlayScreens-1)
                {
                    howToPlayAlpha = 0;
                    currentHowToPlayScreenIndex = howToPlayScreens-1;
                    mainGame.switchGameMode(EGMODE.GMODE_MENU);
                }
              
            }



            // isPressedBack also returns to the menu, even after an advance in this same frame.
            if (mainGame.isPressedBack())
            {
                howToPlayAlpha = 0;
                mainGame.switchGameMode(EGMODE.GMODE_MENU);
            }
        }
    

    
    }
}
