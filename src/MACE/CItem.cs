/*
 * A pickup item that glides while either velocity component exceeds 20 and otherwise bobs in
 * place. getClipRect builds its box from origin and image size, so image must be set first.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MACE
{
    public class CItem
    {
        public Vector2 origin = new Vector2();
        public Vector2 pos = new Vector2();
        public Vector2 velocity = new Vector2();
        Rectangle rect = new Rectangle();
        public EITEM type = EITEM.GUN;
        public Texture2D image;
        public float blink = 0.0f;
        public float idleAngle = 0.0f;
        public bool idleFly = false;
        public CHotspot hotspot = null;
        public bool isThere = false;



        public Rectangle getClipRect()
        {
            rect.X = (int)(pos.X - origin.X);
            rect.Y = (int)(pos.Y - origin.Y);
            rect.Width = image.Width;
            rect.Height = image.Height;
            return rect;
        }


        public void update(float time)
        {
            idleFly = true;
            blink += time;

            // blink climbs from -0.03 to 0.03 and then wraps, giving a 0.06 second cycle.
            if (blink > 0.03f)
                blink = -0.03f;

            // Each axis moves only while its speed exceeds 20, and is damped by dividing by 1 +
            // 2t: at t = 0.016 it keeps about 97% per frame.
            if (velocity.X > 20.0f || velocity.X < -20.0f)
            {
                pos.X += velocity.X * time;
                velocity.X /= (1.0f + 2 * time);
                idleFly = false;
            }

            if (velocity.Y > 20.0f || velocity.Y < -20.0f )
            {
                pos.Y += velocity.Y * time;
                velocity.Y /= (1.0f + 2 * time);
                idleFly = false;
            }

            idleAngle += 2.0f * time;

            // Bobbing applies only when neither axis moved this frame.
            if (idleFly == true)
            {
                pos.X += (float)Math.Sin(idleAngle) * time * 50;
                pos.Y += (float)Math.Cos(idleAngle + 90) * time * 50;
            }
        }


    }
}
