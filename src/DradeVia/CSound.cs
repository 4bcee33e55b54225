/*
 * Loads a sound effect through the game's content manager once, at construction, and plays it on
 * request unless the game's noSound flag is set.
 */
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace DradeVia
{
    public class CSound
    {
        SoundEffect sound;
        MACE.GameActivity mainGame;
        public CSound(MACE.GameActivity mainGame, string file)
        {
            this.sound = mainGame.Content.Load<SoundEffect>(file);
            this.mainGame = mainGame;
        }

        public void play()
        {
            if (!mainGame.noSound)
                sound.Play();
        }
    }
}
