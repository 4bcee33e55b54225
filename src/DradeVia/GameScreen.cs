/*
 * Contract for a game screen: LoadContent receives a ContentManager for its assets, update
 * advances it by elapsed time, and draw renders it with a scene color.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Input;

namespace DradeVia
{
    public interface GameScreen
    {
        void LoadContent(ContentManager Content);

        void draw(Color defaultSceneColor);

        void update(float time);

    }
}
