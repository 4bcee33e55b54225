/*
 * An enemy made of two tower halves that share one position: the left half sits at pos and a
 * mirrored right half sits rightOffset pixels to its right. Each half keeps its own health, clip
 * rectangle, hit-flash timer and explosion, and collision checks send damage to dealDamage for the
 * right half or dealLeftDamage for the left. While both halves stand they take turns firing. Only
 * when both reach zero is the enemy reported destroyed and its base health set to zero.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using DradeVia;

namespace MACE
{
	public class CEnemyTower5 : CEnemy
	{
		public Texture2D texture;
		/// <summary>
		/// Both are seeded from the base health in init. The inherited healthIndicator serves as
		/// the right half's flash timer.
		/// </summary>
		public float healthLeft, healthRight;
		/// <summary>
		/// The left half's flash timer. It is set to 0.5 on a non-fatal hit and counted down by
		/// update.
		/// </summary>
		public float healthLeftIndicator;
		/// <summary>
		/// Flips after every firing so the halves alternate.
		/// </summary>
		public bool leftShot;

		/// <summary>
		/// Horizontal gap between the two half centers, 1600 pixels. The clip rects, shooting,
		/// nearest position, explosion and drawing all use it.
		/// </summary>
		public int rightOffset = 400 * 4;

		public CEnemyTower5( GameActivity mGame )
			: base( mGame )
		{
			score = 40;
		}

		/// <summary>
		/// Reports the explosion at ppos. When detailLevel is above zero and a free emitter is
		/// available, it also starts a smoke emitter tied to the hotspot type's hookId.
		/// </summary>
		public void indicateExplosionIntern( Vector2 ppos )
		{
			this.mainGame.gameLoop.indicateTowerExplosion( this, ppos );

			if ( mainGame.detailLevel > 0 )
			{
				// Smoke
				CParticleEmitter newEmitter = mainGame.gameLoop.getFreeParticleEmitter();

				if ( newEmitter != null )
				{
					newEmitter.hookId = hotspot.type.hookId;

					mainGame.gameLoop.tmpVector.X = -20;
					mainGame.gameLoop.tmpVector.Y = -100;
					mainGame.gameLoop.tmpVector4.X = 20;
					mainGame.gameLoop.tmpVector4.Y = -4;
					newEmitter.vrotation = MathHelper.ToRadians( 45 );

					newEmitter.init( mainGame.gameLoop.particleSmokeTexture, ppos, ppos, mainGame.gameLoop.tmpVector, mainGame.gameLoop.tmpVector4, 0.01f, 0.01f, 3, 5, 0.5f );
					// Next(100) gives 0..99, so the scale ranges from 0.2 to 0.398.
					newEmitter.vscale = (mainGame.random.Next( 100 ) + 100) / 500.0f;
					newEmitter.blend = BlendState.AlphaBlend;
					newEmitter.emitt();
					mainGame.gameLoop.particleEmitter.Add( newEmitter );
				}
			}
		}

		public override void init( CHotspot spot, int Index )
		{
			base.init( spot, Index );
			texture = mainGame.gameLoop.tower5StandTexture;

			// A centered origin makes pos the middle of the left half, which is why both clip
			// rects subtract half the texture size.
			origin.X = texture.Width / 2.0f;
			origin.Y = texture.Height / 2.0f;

			healthLeft = healthRight = health;
			healthLeftIndicator = 0;
		}

		public override Rectangle getClipRect()
		{
			// Both rect methods overwrite the same rect field. The returned Rectangle is a struct
			// copy, but each call replaces the field's contents.
			rect.X = (int)(pos.X - texture.Width / 2.0f + rightOffset);
			rect.Y = (int)(pos.Y - texture.Height / 2.0f);
			rect.Width = texture.Width;
			rect.Height = texture.Height;

			return rect;
		}

		public Rectangle getLeftClipRect()
		{
			rect.X = (int)(pos.X - texture.Width / 2.0f);
			rect.Y = (int)(pos.Y - texture.Height / 2.0f);
			rect.Width = texture.Width;
			rect.Height = texture.Height;

			return rect;
		}

		public override void shoot()
		{
			if ( bulletType == null )
				return;

			if ( curshootSpeed == 0 )
			{
				// Alternate tower
				tmpVec.X = pos.X;
				// Bullets spawn 140 pixels below the half's center.
				tmpVec.Y = pos.Y + (70 + 70);

				// The left half fires on its turn, or whenever it is the only survivor. Otherwise
				// the alive right half fires at angle PI. Example: both alive and leftShot false,
				// so the right fires; the flag becomes true and the left fires next. With both
				// dead nothing spawns, yet the toggle, cooldown and sound still run.
				if ( (leftShot && healthLeft > 0) || (healthLeft > 0 && healthRight <= 0) )
				{
					mainGame.gameLoop.addBullet( bulletType, tmpVec, 0, null, this, false, 1 );
				}
				else if ( healthRight > 0 )
				{
					tmpVec.X += rightOffset;
					mainGame.gameLoop.addBullet( bulletType, tmpVec, (float)Math.PI, null, this, false, 1 );
				}

				leftShot = !leftShot;

				curshootSpeed = bulletType.shootSpeed;
				bulletType.playSound();
			}
		}

		public override void update( float time )
		{
			base.update( time );

			if ( healthLeftIndicator > 0 )
			{
				healthLeftIndicator -= time;
			}
		}

		public override bool bulletHitUpdate( CBullet bullet, float time )
		{
			// The right half is tested first, so a bullet overlapping both halves damages only the
			// right. playerHitUpdate tests the left first.
			if ( healthRight > 0 )
			{
				if ( bullet.getClipRect().Intersects( getClipRect() ) )
				{
					mainGame.gameLoop.indicateDamage( bullet, 0, 0, this.hotspot.type.hookId );

					// Damage is scaled by the frame time.
					dealDamage( bullet.getDamage( bullet.player ) * time, bullet.player );

					return ( true );
				}
			}

			if ( healthLeft > 0 )
			{
				if ( bullet.getClipRect().Intersects( getLeftClipRect() ) )
				{
					mainGame.gameLoop.indicateDamage( bullet, 0, 0, this.hotspot.type.hookId );

					dealLeftDamage( bullet.getDamage( bullet.player ) * time, bullet.player );

					return ( true );
				}
			}

			return ( false );
		}

		public override bool playerHitUpdate( CPlayer player, float time )
		{
			if ( healthRight <= 0 && healthLeft <= 0 )
				return false;

			if ( healthLeft > 0 )
			{
				if ( player.getClipRect().Intersects( getLeftClipRect() ) )
				{
					dealLeftDamage( player.colDamage * time, player );
					return ( true );
				}
			}

			if ( healthRight > 0 )
			{
				if ( player.getClipRect().Intersects( getClipRect() ) )
				{
					dealDamage( player.colDamage * time, player );
					return ( true );
				}
			}

			return ( false );
		}

		/// <summary>
		/// Returns whichever half center is closer by squared distance. A tie goes to the left.
		/// </summary>
		public override Vector2 getNearestPos( Vector2 fromPos )
		{
			Vector2Extensions.Sub( fromPos, pos, out tmpVec );
			float leftDistSq = tmpVec.LengthSquared();

			tmpVec2.X = pos.X + rightOffset;
			tmpVec2.Y = pos.Y;
			Vector2Extensions.Sub( fromPos, tmpVec2, out tmpVec );
			float rightDistSq = tmpVec.LengthSquared();

			if ( rightDistSq < leftDistSq )
				return ( tmpVec2 );

			return ( pos );
		}

		public override void dealDamage( float damage, CPlayer player )
		{
			float oldEnergy = healthRight;

			// No health is removed while pos.Y is 200 or less, but the death check below still
			// runs.
			if ( pos.Y > 200 )
			{
				healthRight -= damage;
			}

			if ( healthRight <= 0 )
			{
				healthRight = 0;
				healthIndicator = 0;

				tmpVec.X = pos.X + rightOffset;
				tmpVec.Y = pos.Y;

				indicateExplosionIntern( tmpVec );

				if ( healthLeft <= 0 )
				{
					health = 0;
					mainGame.gameLoop.reportEnemyDestroyed( this, player );
				}
			}
			else
			{
				healthIndicator = 0.5f;
			}

			// The score equals the health actually lost after clamping. Example: with 5 left and 8
			// damage, health becomes 0 and the player scores 5.
			if ( player != null )
				player.addScore( oldEnergy - healthRight );
		}

		public void dealLeftDamage( float damage, CPlayer player )
		{
			float oldEnergy = healthLeft;

			if ( pos.Y > 200 )
			{
				healthLeft -= damage;
			}

			if ( healthLeft <= 0 )
			{
				healthLeft = 0;
				healthLeftIndicator = 0;

				indicateExplosionIntern( pos );

				if ( healthRight <= 0 )
				{
					mainGame.gameLoop.reportEnemyDestroyed( this, player );
					health = 0;
				}
			}
			else
			{
				healthLeftIndicator = 0.5f;
			}

			if ( player != null )
				player.addScore( oldEnergy - healthLeft );
		}

		public override void draw( Vector2 tmpVector, Color defaultSceneColor )
		{
			// The right half is drawn flipped horizontally, and a dead half uses
			// tower5StandDeadTexture.
			tmpVec.X = tmpVector.X + rightOffset;
			tmpVec.Y = tmpVector.Y;

			if ( healthRight > 0 )
			{
				mainGame.spriteBatch.Draw( texture, tmpVec, null, defaultSceneColor, rotation, origin, 1, SpriteEffects.FlipHorizontally, 0 );

				if ( healthIndicator > 0 )
				{
					// The flash ends the current batch, redraws the half additively, then restarts
					// a batch with orthoMatrix. This expects the caller to have an open batch.
					mainGame.spriteBatch.End();
					mainGame.spriteBatch.Begin( SpriteSortMode.BackToFront, GameActivity.BlendState_Add, GameActivity.orthoMatrix );

					mainGame.spriteBatch.Draw( texture, tmpVec, null, defaultSceneColor, rotation, origin, 1, SpriteEffects.FlipHorizontally, 0 );

					mainGame.spriteBatch.End();
					mainGame.spriteBatch.Begin( GameActivity.orthoMatrix );
				}
			}
			else
				mainGame.spriteBatch.Draw( mainGame.gameLoop.tower5StandDeadTexture, tmpVec, null, defaultSceneColor, rotation, origin, 1, SpriteEffects.FlipHorizontally, 0 );

			if ( healthLeft > 0 )
			{
				mainGame.spriteBatch.Draw( texture, tmpVector, null, defaultSceneColor, rotation, origin, 1, SpriteEffects.None, 0 );

				if ( healthLeftIndicator > 0 )
				{
					mainGame.spriteBatch.End();
					mainGame.spriteBatch.Begin( SpriteSortMode.BackToFront, GameActivity.BlendState_Add, GameActivity.orthoMatrix );

					mainGame.spriteBatch.Draw( texture, tmpVector, null, defaultSceneColor, rotation, origin, 1, SpriteEffects.None, 0 );

					mainGame.spriteBatch.End();
					mainGame.spriteBatch.Begin( GameActivity.orthoMatrix );
				}
			}
			else
				mainGame.spriteBatch.Draw( mainGame.gameLoop.tower5StandDeadTexture, tmpVector, null, defaultSceneColor, rotation, origin, 1, SpriteEffects.None, 0 );
		}
	}
}
