/*
 * Models one pooled particle showing either a fixed texture or an animation. It moves, spins and
 * scales until it expires. Every init overload funnels into the texture version, which clears
 * anim, so the animation overloads assign anim afterwards. update returns false once the particle
 * has ended. A positive maxLifeTime gives a timed life with constant velocity; otherwise the
 * animation's end decides and speed grows with age.
 */
using System;
using DradeVia;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace MACE
{
	public class CParticle
	{
		public Vector2 pos;

		public Vector2 origin;

		private Vector2 velocity;

		public float rotation;

		public float vrotation;

		public Texture2D mTexture;

		public CAnimObject anim;

		private float maxLifeTime;

		public float scale;

		public float vscale;

		public float lifeTime;

		public bool isThere;

		private GameActivity mGame;

		public Color sceneColor;

		public float curfadeinTime;

		/// <summary>
		/// Fade-in duration; the countdown in curfadeinTime is only decremented here.
		/// </summary>
		public float fadeinTime;

		public CParticle(GameActivity game)
		{
			isThere = false;
			mGame = game;
			vscale = 0f;
			pos = default(Vector2);
			origin = default(Vector2);
			velocity = default(Vector2);
			sceneColor = Color.White;
		}

		public void init(Texture2D tex, Vector2 ipos, Vector2 vel)
		{
			init(tex, ipos, vel, 1f, 0f);
		}

		public void init(CAnimObject an, Vector2 ipos, Vector2 vel)
		{
			init(an.getTexture(), ipos, vel, 1f, 0f);
			anim = an;
		}

		public void init(CAnimObject an, Vector2 ipos, Vector2 vel, float iscale, float imaxLifeTime)
		{
			init(an.getTexture(), ipos, vel, iscale, imaxLifeTime);
			anim = an;
		}

		public void init(Texture2D tex, Vector2 ipos, Vector2 vel, float iscale, float imaxLifeTime)
		{
			// Cleared first because the animation overloads call this and then set anim
			// themselves.
			anim = null;
			mTexture = tex;
			pos.X = ipos.X;
			pos.Y = ipos.Y;
			origin.X = tex.Width / 2f;
			origin.Y = tex.Height / 2f;
			velocity.X = vel.X;
			velocity.Y = vel.Y;
			isThere = true;
			scale = iscale;
			lifeTime = 0f;
			maxLifeTime = imaxLifeTime;
			rotation = 0f;
		}

		public bool update(float time)
		{
			lifeTime += time;
			if (curfadeinTime > 0f)
			{
				curfadeinTime -= time;
			}
			if (anim != null)
			{
				anim.update(time);
			}
			// With no lifetime and no animation, update returns false each call without moving or
			// clearing isThere.
			if (maxLifeTime > 0f)
			{
				if (lifeTime > maxLifeTime)
				{
					isThere = false;
					anim = null;
					return false;
				}
			}
			else if (anim != null)
			{
				if (anim.isEnd())
				{
					anim = null;
					isThere = false;
					return false;
				}
			}
			else
			{
				return false;
			}
			if (vrotation != 0f)
			{
				rotation += time * vrotation;
				// Wraps at the ends: at or past 2π rotation snaps to 0, and below 0 it jumps to
				// 2π.
				if (rotation >= (float)Math.PI * 2f)
				{
					rotation = 0f;
				}
				else if (rotation < 0f)
				{
					rotation = (float)Math.PI * 2f;
				}
			}
			if (vscale != 0f)
			{
				scale += vscale * time;
			}
			if (maxLifeTime > 0f)
			{
				pos.X += velocity.X * time;
				pos.Y += velocity.Y * time;
			}
			else
			{
				// Without a lifetime the step grows with age: velocity 100, lifeTime 0.5 and time
				// 0.1 move it 5 units.
				pos.X += velocity.X * lifeTime * time;
				pos.Y += velocity.Y * lifeTime * time;
			}
			return true;
		}
	}
}
