/*
 * Holds an achievement's icon texture, title and description, with an earned flag that the
 * constructor always starts as false.
 */
using Microsoft.Xna.Framework.Graphics;


namespace MACE
{
    public class CAchievement
    {
        public bool isEarned;
        public Texture2D texture;
        public string title;
        public string description;


        public CAchievement(Texture2D texture, string title, string description)
        {
            isEarned = false;
            this.texture = texture;
            this.title = title;
            this.description = description;
        }
    }
}
