/*
 * Runs a boss enemy made of a body, five destructible armor plates (two side pairs and a top
 * plate) and two inner plates; each armor plate has its own health, hitbox and gun. Each frame,
 * update advances a looping volley timetable, slides the plates and counts down per-plate fire
 * cooldowns, and shoot then spends the queued volley counts. Once all five armor plates are
 * destroyed the fight moves to its second phase. In that phase the inner plates slide apart and
 * the top plate lifts until fully open, which exposes a heart hitbox that damages the body's own
 * health and starts spread fire from the heart. Each part's sprite origin and hitbox are computed
 * from the same offset field, so changing an offset moves the drawing and the collision together.
 */
using System;
using DradeVia;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MACE
{
	public class CEnemyBoss3 : CEnemy
	{
		/// <summary>
		/// Fight phase: INCOMING while any armor plate lives, RETREAT after all five are destroyed;
		/// this class only ever switches from INCOMING to RETREAT.
		/// </summary>
		public enum EMOVE
		{
			BOSS3_INCOMING,
			BOSS3_RETREAT
		}

		/// <summary>
		/// The ordinal values match the boss3Texture indices used below: 0 is the body, 1 to 7 are
		/// the intact parts, and 8 to 12 are the destroyed variants of left1, right1, left2, right2
		/// and top.
		/// </summary>
		public enum EPARTS
		{
			BOSS3_BOTTOM,
			BOSS3_LEFT1SIDE,
			BOSS3_RIGHT1SIDE,
			BOSS3_LEFT2SIDE,
			BOSS3_RIGHT2SIDE,
			BOSS3_LEFT3SIDE,
			BOSS3_RIGHT3SIDE,
			BOSS3_TOP,
			BOSS3_LEFT1SIDED,
			BOSS3_RIGHT1SIDED,
			BOSS3_LEFT2SIDED,
			BOSS3_RIGHT2SIDED,
			BOSS3_TOPD
		}

		public EMOVE move;

		public Texture2D texture;

		public float retreatPos;

		/// <summary>
		/// Countdown until the next smoke puff for each destroyed plate; only advanced while
		/// detailLevel is above 0.
		/// </summary>
		public float left1smoke;

		public float left2smoke;

		public float right1smoke;

		public float right2smoke;

		public float topsmoke;

		/// <summary>
		/// Base point from which every part offset is derived in InitializeInstanceFields; it is
		/// not read after that.
		/// </summary>
		public Vector2 enemyOrigin;

		/// <summary>
		/// Sprite origin of the body. SpriteBatch places a texture so its origin lands on
		/// originPos, so a larger offset shifts the sprite left or up; the clip rect getters use
		/// pos minus the offset to match.
		/// </summary>
		public Vector2 bottomOffset;

		/// <summary>
		/// Current origins of the plates. left1/right1/left2/right2 move during INCOMING, while
		/// left3/right3 and the Y of topOffset move during RETREAT.
		/// </summary>
		public Vector2 left1Offset;

		public Vector2 right1Offset;

		public Vector2 left2Offset;

		public Vector2 right2Offset;

		public Vector2 left3Offset;

		public Vector2 right3Offset;

		public Vector2 topOffset;

		/// <summary>
		/// Fixed offset of the heart hitbox; its top-left corner is pos minus this value.
		/// </summary>
		public Vector2 heartOffset;

		/// <summary>
		/// Slide distance of the first plate pair. left1Offset.X stops at 305 - (-262) = 567, and
		/// right1Offset.X moves from 52 to -210, so the two plates part by 262 each in opposite
		/// directions.
		/// </summary>
		public float left1IncomingDist;

		public Vector2 left1Incoming;

		public float right1IncomingDist;

		public Vector2 right1Incoming;

		/// <summary>
		/// Second pair: left2Offset.X goes from 196 to 421, and right2Offset.X goes from 151 to
		/// -74.
		/// </summary>
		public float left2IncomingDist;

		public Vector2 left2Incoming;

		public float right2IncomingDist;

		public Vector2 right2Incoming;

		/// <summary>
		/// Inner plates open in RETREAT: left3Offset.X goes from 235 to 325, and right3Offset.X
		/// goes from 1 to -89.
		/// </summary>
		public float left3OpenDiv;

		public Vector2 left3Opening;

		public float right3OpenDiv;

		public Vector2 right3Opening;

		/// <summary>
		/// topOffset.Y rises from 165 to 165 + 337 = 502. Heart damage and heart fire both test
		/// topOffset.Y == topOpening.Y exactly, which works only because update clamps to this
		/// value.
		/// </summary>
		public float topOpenDiv;

		public Vector2 topOpening;

		/// <summary>
		/// Hit-flash flags. bulletHitUpdate sets them, and drawBeforeBullet clears each one after a
		/// single additive redraw.
		/// </summary>
		public bool right1Indicator;

		public bool right2Indicator;

		public bool left1Indicator;

		public bool left2Indicator;

		public bool topIndicator;

		/// <summary>
		/// Cached hitboxes. init sets their size from the part textures, and every getter call
		/// rewrites their position.
		/// </summary>
		public Rectangle left1Rect;

		public Rectangle left2Rect;

		public Rectangle left3Rect;

		public Rectangle right1Rect;

		public Rectangle right2Rect;

		public Rectangle right3Rect;

		public Rectangle topRect;

		public Rectangle heartRect;

		/// <summary>
		/// Scratch vector shared by explosion and smoke positions; it carries nothing between
		/// calls.
		/// </summary>
		public Vector2 tempVector;

		/// <summary>
		/// Per-plate health. left3Health and right3Health are set in init, but bulletHitUpdate
		/// never tests those plates, so nothing here lowers them.
		/// </summary>
		public float left1Health;

		public float left2Health;

		public float left3Health;

		public float right1Health;

		public float right2Health;

		public float right3Health;

		public float topHealth;

		/// <summary>
		/// Per-plate fire cooldowns. Each is set to the bullet's shootSpeed after a shot and
		/// counted down to 0 in update during INCOMING. A plate fires only when its value is
		/// exactly 0.
		/// </summary>
		public float cursleft1Speed;

		public float cursleft2Speed;

		public float cursright1Speed;

		public float cursright2Speed;

		public float curstopSpeed;

		/// <summary>
		/// Shots still queued for each plate. updateShootSequence overwrites these counts rather
		/// than adding to them, and shoot uses up one per shot.
		/// </summary>
		public int left1Shoot;

		public int left2Shoot;

		public int right1Shoot;

		public int right2Shoot;

		public int topShoot;

		/// <summary>
		/// Trigger times for the 18 volley steps; filled with 2 to 19, so step i fires once
		/// shootTime exceeds i + 2.
		/// </summary>
		public float[] shootSequences = new float[18];

		public int shootIndexCount;

		public int currentShootIndex;

		/// <summary>
		/// Time accumulated in the current volley cycle; reduced by 19 each time the cycle wraps.
		/// </summary>
		public float shootTime;

		/// <summary>
		/// Bullet type for the heart's second-phase fire. It is not assigned in this class and must
		/// be set before the top plate is fully open, because shoot reads its shootSpeed at that
		/// point.
		/// </summary>
		public CBulletType bulletHeartType;

		public CEnemyBoss3(GameActivity mGame)
			: base(mGame)
		{
			InitializeInstanceFields();
		}

		/// <summary>
		/// Order matters here: the offsets are built from enemyOrigin, then the incoming and
		/// opening targets are built from those offsets. Computing a target first would read a zero
		/// vector.
		/// </summary>
		private void InitializeInstanceFields()
		{
			move = EMOVE.BOSS3_INCOMING;
			score = 1000;
			retreatPos = 400f;
			enemyOrigin = new Vector2(567f, 441f);
			bottomOffset = new Vector2(enemyOrigin.X - 214f, enemyOrigin.Y);
			left1Offset = new Vector2(enemyOrigin.X - 262f, enemyOrigin.Y - 359f);
			right1Offset = new Vector2(enemyOrigin.X - 515f, enemyOrigin.Y - 359f);
			left2Offset = new Vector2(enemyOrigin.X - 371f, enemyOrigin.Y - 507f);
			right2Offset = new Vector2(enemyOrigin.X - 416f, enemyOrigin.Y - 507f);
			left3Offset = new Vector2(enemyOrigin.X - 332f, enemyOrigin.Y - 447f);
			right3Offset = new Vector2(enemyOrigin.X - 566f, enemyOrigin.Y - 447f);
			topOffset = new Vector2(enemyOrigin.X - 459f, enemyOrigin.Y - 276f);
			heartOffset = new Vector2(enemyOrigin.X - 487f, enemyOrigin.Y - 500f);
			left1IncomingDist = -262f;
			left1Incoming = new Vector2(left1Offset.X - left1IncomingDist, left1Offset.Y);
			right1IncomingDist = 262f;
			right1Incoming = new Vector2(right1Offset.X - right1IncomingDist, right1Offset.Y);
			left2IncomingDist = -225f;
			left2Incoming = new Vector2(left2Offset.X - left2IncomingDist, left2Offset.Y);
			right2IncomingDist = 225f;
			right2Incoming = new Vector2(right2Offset.X - right2IncomingDist, right2Offset.Y);
			left3OpenDiv = -90f;
			left3Opening = new Vector2(left3Offset.X - left3OpenDiv, left3Offset.Y);
			right3OpenDiv = 90f;
			right3Opening = new Vector2(right3Offset.X - right3OpenDiv, right3Offset.Y);
			topOpenDiv = -337f;
			topOpening = new Vector2(topOffset.X, topOffset.Y - topOpenDiv);
			// The cycle length follows the array size, so resizing shootSequences also changes
			// where the cycle wraps.
			shootIndexCount = shootSequences.Length;
			for (int i = 0; i < shootIndexCount; i++)
			{
				shootSequences[i] = i + 2;
			}
			currentShootIndex = 0;
			shootTime = 0f;
		}

		/// <summary>
		/// Binds the textures and sets the health values; boss3Texture must already be loaded.
		/// Health scales with healthFactor; for example, a factor of 1.5 gives 9000 per side plate
		/// and 12000 for the top plate.
		/// </summary>
		public override void init(CHotspot spot, int Index)
		{
			base.init(spot, Index);
			texture = mainGame.gameLoop.boss3Texture[0];
			origin.X = texture.Width / 2f;
			origin.Y = texture.Width / 2f;
			left1Rect.Width = mainGame.gameLoop.boss3Texture[1].Width;
			left1Rect.Height = mainGame.gameLoop.boss3Texture[1].Height;
			left2Rect.Width = mainGame.gameLoop.boss3Texture[3].Width;
			left2Rect.Height = mainGame.gameLoop.boss3Texture[3].Height;
			left3Rect.Width = mainGame.gameLoop.boss3Texture[5].Width;
			left3Rect.Height = mainGame.gameLoop.boss3Texture[5].Height;
			right1Rect.Width = mainGame.gameLoop.boss3Texture[2].Width;
			right1Rect.Height = mainGame.gameLoop.boss3Texture[2].Height;
			right2Rect.Width = mainGame.gameLoop.boss3Texture[4].Width;
			right2Rect.Height = mainGame.gameLoop.boss3Texture[4].Height;
			right3Rect.Width = mainGame.gameLoop.boss3Texture[6].Width;
			right3Rect.Height = mainGame.gameLoop.boss3Texture[6].Height;
			topRect.Width = mainGame.gameLoop.boss3Texture[7].Width;
			topRect.Height = mainGame.gameLoop.boss3Texture[7].Height;
			// The heart hitbox has a fixed size of 200 by 200, not taken from any texture.
			heartRect.Width = 200;
			heartRect.Height = 200;
			left1Health = 6000f * mainGame.gameLoop.healthFactor;
			left2Health = 6000f * mainGame.gameLoop.healthFactor;
			left3Health = 6000f * mainGame.gameLoop.healthFactor;
			right1Health = 6000f * mainGame.gameLoop.healthFactor;
			right2Health = 6000f * mainGame.gameLoop.healthFactor;
			right3Health = 6000f * mainGame.gameLoop.healthFactor;
			topHealth = 8000f * mainGame.gameLoop.healthFactor;
		}

		/// <summary>
		/// Moves the cached rect to the current pos and returns it. Rectangle is a struct, so the
		/// caller receives a copy. The int cast truncates toward zero.
		/// </summary>
		public Rectangle getHeartClipRect()
		{
			heartRect.X = (int)(pos.X - heartOffset.X);
			heartRect.Y = (int)(pos.Y - heartOffset.Y);
			return heartRect;
		}

		/// <summary>
		/// All the plate getters follow this pattern, so the hitbox tracks the sliding plate. For
		/// example, with pos (1000, 300) and left1Offset (305, 82) the rect starts at (695, 218);
		/// once the offset reaches 567 it starts at (433, 218).
		/// </summary>
		public Rectangle getLeft1ClipRect()
		{
			left1Rect.X = (int)(pos.X - left1Offset.X);
			left1Rect.Y = (int)(pos.Y - left1Offset.Y);
			return left1Rect;
		}

		public Rectangle getLeft2ClipRect()
		{
			left2Rect.X = (int)(pos.X - left2Offset.X);
			left2Rect.Y = (int)(pos.Y - left2Offset.Y);
			return left2Rect;
		}

		public Rectangle getLeft3ClipRect()
		{
			left3Rect.X = (int)(pos.X - left3Offset.X);
			left3Rect.Y = (int)(pos.Y - left3Offset.Y);
			return left3Rect;
		}

		public Rectangle getRight1ClipRect()
		{
			right1Rect.X = (int)(pos.X - right1Offset.X);
			right1Rect.Y = (int)(pos.Y - right1Offset.Y);
			return right1Rect;
		}

		public Rectangle getRight2ClipRect()
		{
			right2Rect.X = (int)(pos.X - right2Offset.X);
			right2Rect.Y = (int)(pos.Y - right2Offset.Y);
			return right2Rect;
		}

		public Rectangle getRight3ClipRect()
		{
			right3Rect.X = (int)(pos.X - right3Offset.X);
			right3Rect.Y = (int)(pos.Y - right3Offset.Y);
			return right3Rect;
		}

		public Rectangle getTopClipRect()
		{
			topRect.X = (int)(pos.X - topOffset.X);
			topRect.Y = (int)(pos.Y - topOffset.Y);
			return topRect;
		}

		/// <summary>
		/// A 1000 by 400 box centred on pos, used for player contact. It ignores plate offsets and
		/// the fight phase.
		/// </summary>
		public override Rectangle getClipRect()
		{
			rect.X = (int)(pos.X - 500f);
			rect.Width = 1000;
			rect.Y = (int)(pos.Y - 200f);
			rect.Height = 400;
			return rect;
		}

		public override bool bulletHitUpdate(CBullet bullet, float time)
		{
			float damage = 0f;
			// Laser damage is multiplied by the frame time, so a continuous beam deals damage per
			// unit of time; other bullets deal full damage per hit.
			if (bullet.type.type == EITEM.LASER)
			{
				damage = bullet.getDamage(bullet.player) * time;
			}
			else
			{
				damage = bullet.getDamage(bullet.player);
			}
			// Until the top plate is fully open only the armor can be hit; after that only the
			// heart can be hit.
			if (topOffset.Y != topOpening.Y)
			{
				// The plates are tested in the order left1, left2, right1, right2, top. The first
				// living plate the bullet overlaps takes all the damage and returns true, so one
				// bullet never damages two plates.
				if (left1Health > 0f)
				{
					if (bullet.getClipRect().Intersects(getLeft1ClipRect()))
					{
						left1Health -= damage;
						mainGame.gameLoop.indicateDamage(bullet, 0f, 0f, hotspot.type.hookId);
						left1Indicator = true;
						// When a plate dies, an explosion is placed at its centre; Width / 2 uses
						// integer division.
						if (left1Health <= 0f)
						{
							tempVector.X = pos.X - left1Offset.X + left1Rect.Width / 2;
							tempVector.Y = pos.Y - left1Offset.Y + left1Rect.Height / 2;
							indicateExplosion(tempVector);
						}
						return true;
					}
				}
				if (left2Health > 0f)
				{
					if (bullet.getClipRect().Intersects(getLeft2ClipRect()))
					{
						left2Health -= damage;
						mainGame.gameLoop.indicateDamage(bullet, 0f, 0f, hotspot.type.hookId);
						left2Indicator = true;
						if (left2Health <= 0f)
						{
							tempVector.X = pos.X - left2Offset.X + left2Rect.Width / 2;
							tempVector.Y = pos.Y - left2Offset.Y + left2Rect.Height / 2;
							indicateExplosion(tempVector);
						}
						return true;
					}
				}
				if (right1Health > 0f)
				{
					if (bullet.getClipRect().Intersects(getRight1ClipRect()))
					{
						right1Health -= damage;
						mainGame.gameLoop.indicateDamage(bullet, 0f, 0f, hotspot.type.hookId);
						right1Indicator = true;
						if (right1Health <= 0f)
						{
							tempVector.X = pos.X - right1Offset.X + right1Rect.Width / 2;
							tempVector.Y = pos.Y - right1Offset.Y + right1Rect.Height / 2;
							indicateExplosion(tempVector);
						}
						return true;
					}
				}
				if (right2Health > 0f)
				{
					if (bullet.getClipRect().Intersects(getRight2ClipRect()))
					{
						right2Health -= damage;
						mainGame.gameLoop.indicateDamage(bullet, 0f, 0f, hotspot.type.hookId);
						right2Indicator = true;
						if (right2Health <= 0f)
						{
							tempVector.X = pos.X - right2Offset.X + right2Rect.Width / 2;
							tempVector.Y = pos.Y - right2Offset.Y + right2Rect.Height / 2;
							indicateExplosion(tempVector);
						}
						return true;
					}
				}
				if (topHealth > 0f)
				{
					if (bullet.getClipRect().Intersects(getTopClipRect()))
					{
						topHealth -= damage;
						mainGame.gameLoop.indicateDamage(bullet, 0f, 0f, hotspot.type.hookId);
						topIndicator = true;
						if (topHealth <= 0f)
						{
							tempVector.X = pos.X - topOffset.X + topRect.Width / 2;
							tempVector.Y = pos.Y - topOffset.Y + topRect.Height / 2;
							indicateExplosion(tempVector);
						}
						return true;
					}
				}
			}
			else
			{
				// Heart hits go through dealDamage to the body's health and set no plate flash
				// flag.
				if (bullet.getClipRect().Intersects(getHeartClipRect()))
				{
					mainGame.gameLoop.indicateDamage(bullet, 0f, 0f, hotspot.type.hookId);
					dealDamage(damage, bullet.player);
					return true;
				}
			}
			// Returning false means the bullet was not absorbed. Between the phase switch and the
			// top plate fully opening, every armor plate is dead and the heart is closed, so every
			// bullet ends here.
			return false;
		}

		/// <summary>
		/// Reports contact whenever the player's box overlaps the whole-body box from getClipRect.
		/// </summary>
		public override bool playerHitUpdate(CPlayer player, float time)
		{
			if (player.getClipRect().Intersects(getClipRect()))
			{
				return true;
			}
			return false;
		}

		public void updateShootSequence(float time)
		{
			shootTime += time;
			// Only one step can fire per call, even if a long frame time carries shootTime past
			// several triggers.
			if (shootSequences[currentShootIndex] < shootTime)
			{
				switch (currentShootIndex)
				{
				// Each step queues shots: 3 for a first-pair volley, 5 for a second-pair volley,
				// or 2 for the top plate. Steps 0 to 5 repeat as 6 to 11, and 12 to 16 repeat them
				// again.
				case 0:
					left1Shoot = 3;
					right1Shoot = 3;
					break;
				case 1:
					left1Shoot = 3;
					right1Shoot = 3;
					break;
				case 2:
					left1Shoot = 3;
					right1Shoot = 3;
					break;
				case 3:
					left2Shoot = 5;
					right2Shoot = 5;
					break;
				case 4:
					left2Shoot = 5;
					right2Shoot = 5;
					break;
				case 5:
					topShoot = 2;
					break;
				case 6:
					left1Shoot = 3;
					right1Shoot = 3;
					break;
				case 7:
					left1Shoot = 3;
					right1Shoot = 3;
					break;
				case 8:
					left1Shoot = 3;
					right1Shoot = 3;
					break;
				case 9:
					left2Shoot = 5;
					right2Shoot = 5;
					break;
				case 10:
					left2Shoot = 5;
					right2Shoot = 5;
					break;
				case 11:
					topShoot = 2;
					break;
				case 12:
					left1Shoot = 3;
					right1Shoot = 3;
					break;
				case 13:
					left1Shoot = 3;
					right1Shoot = 3;
					break;
				case 14:
					left1Shoot = 3;
					right1Shoot = 3;
					break;
				case 15:
					left2Shoot = 5;
					right2Shoot = 5;
					break;
				case 16:
					left2Shoot = 5;
					right2Shoot = 5;
					break;
				// The last step queues 5 shots on both side pairs at once.
				case 17:
					left1Shoot = 5;
					right1Shoot = 5;
					left2Shoot = 5;
					right2Shoot = 5;
					break;
				}
				currentShootIndex++;
			}
			// Step 17 fires only when shootTime is above 19, and this same call then also sees
			// shootTime above 19. The index is therefore reset before it can point past the array.
			// For example, at 19.02 step 17 fires, the index becomes 18, then shootTime becomes
			// 0.02 and the index returns to 0.
			if (shootTime > shootSequences[shootIndexCount - 1])
			{
				shootTime -= shootSequences[shootIndexCount - 1];
				currentShootIndex = 0;
			}
		}

		public override void shoot()
		{
			// With no bulletType nothing fires, including the heart, whose sound also comes from
			// bulletType.
			if (bulletType == null)
			{
				return;
			}
			// In RETREAT only the heart fires, and queued plate shots are left unused.
			if (move != EMOVE.BOSS3_INCOMING)
			{
				// The heart fires only when the top plate is fully open and curshootSpeed is 0.
				// The spawn point is pos - (353, 441) + (353, 656), which equals pos + (0, 215).
				if (topOffset.Y == topOpening.Y && curshootSpeed == 0f)
				{
					pos.Sub(bottomOffset, out tmpVec);
					tmpVec.X += 353f;
					tmpVec.Y += 656f;
					// random.Next(-6300, 6300) / 100 gives a spread of -63.00 to 62.99 degrees,
					// converted to radians and added to π/2.
					float spread = MathHelper.ToRadians(mainGame.random.Next(-6300, 6300) / 100f);
					mainGame.gameLoop.addBullet(bulletHeartType, tmpVec, spread + (float)Math.PI / 2f, null, this, false, 0f);
					curshootSpeed = bulletHeartType.shootSpeed;
					bulletType.playSound();
				}
				return;
			}
			// A plate fires only if its cooldown is finished, it has queued shots and it is alive.
			// Each plate fires at most one bullet per call.
			if (cursleft1Speed == 0f && left1Shoot > 0 && left1Health > 0f)
			{
				// The muzzle point is taken relative to the plate's current offset, so it follows
				// the plate while it slides.
				pos.Sub(left1Offset, out tmpVec);
				tmpVec.X += 66f;
				tmpVec.Y += 400f;
				// random.Next(10) / 100 - 0.05 gives jitter from -0.05 to 0.04 radians around π/2.
				float jitter = mainGame.random.Next(10) / 100f;
				jitter -= 0.05f;
				mainGame.gameLoop.addBullet(bulletType, tmpVec, (float)Math.PI / 2f + jitter, null, this, false, 0f);
				cursleft1Speed = bulletType.shootSpeed;
				bulletType.playSound();
				left1Shoot--;
			}
			if (cursleft2Speed == 0f && left2Shoot > 0 && left2Health > 0f)
			{
				pos.Sub(left2Offset, out tmpVec);
				tmpVec.X += 117f;
				tmpVec.Y += 285f;
				float jitter = mainGame.random.Next(10) / 100f;
				jitter -= 0.05f;
				mainGame.gameLoop.addBullet(bulletType, tmpVec, (float)Math.PI / 2f + jitter, null, this, false, 0f);
				cursleft2Speed = bulletType.shootSpeed;
				bulletType.playSound();
				left2Shoot--;
			}
			if (cursright1Speed == 0f && right1Shoot > 0 && right1Health > 0f)
			{
				pos.Sub(right1Offset, out tmpVec);
				tmpVec.X += 289f;
				tmpVec.Y += 400f;
				float jitter = mainGame.random.Next(10) / 100f;
				jitter -= 0.05f;
				mainGame.gameLoop.addBullet(bulletType, tmpVec, (float)Math.PI / 2f + jitter, null, this, false, 0f);
				cursright1Speed = bulletType.shootSpeed;
				bulletType.playSound();
				right1Shoot--;
			}
			if (cursright2Speed == 0f && right2Shoot > 0 && right2Health > 0f)
			{
				pos.Sub(right2Offset, out tmpVec);
				tmpVec.X += 229f;
				tmpVec.Y += 285f;
				float jitter = mainGame.random.Next(10) / 100f;
				jitter -= 0.05f;
				mainGame.gameLoop.addBullet(bulletType, tmpVec, (float)Math.PI / 2f + jitter, null, this, false, 0f);
				cursright2Speed = bulletType.shootSpeed;
				bulletType.playSound();
				right2Shoot--;
			}
			// The top plate fires bulletMagma3 and takes its cooldown from that type, but plays
			// bulletType's sound.
			if (curstopSpeed == 0f && topShoot > 0 && topHealth > 0f)
			{
				pos.Sub(topOffset, out tmpVec);
				tmpVec.X += 107f;
				tmpVec.Y += 699f;
				float jitter = mainGame.random.Next(10) / 100f;
				jitter -= 0.05f;
				mainGame.gameLoop.addBullet(mainGame.gameLoop.bulletMagma3, tmpVec, (float)Math.PI / 2f + jitter, null, this, false, 0f);
				curstopSpeed = mainGame.gameLoop.bulletMagma3.shootSpeed;
				bulletType.playSound();
				topShoot--;
			}
		}

		public override void update(float time)
		{
			// Order in update: base update, volley timetable, phase movement, smoke, then the
			// scroll shift.
			base.update(time);
			updateShootSequence(time);
			if (move == EMOVE.BOSS3_INCOMING)
			{
				// Cooldowns only count down in INCOMING. In RETREAT they stay frozen, and shoot
				// never reaches the plate branch then.
				if (cursleft1Speed > 0f)
				{
					cursleft1Speed -= time;
					if (cursleft1Speed < 0f)
					{
						cursleft1Speed = 0f;
					}
				}
				if (cursleft2Speed > 0f)
				{
					cursleft2Speed -= time;
					if (cursleft2Speed < 0f)
					{
						cursleft2Speed = 0f;
					}
				}
				if (cursright1Speed > 0f)
				{
					cursright1Speed -= time;
					if (cursright1Speed < 0f)
					{
						cursright1Speed = 0f;
					}
				}
				if (cursright2Speed > 0f)
				{
					cursright2Speed -= time;
					if (cursright2Speed < 0f)
					{
						cursright2Speed = 0f;
					}
				}
				if (curstopSpeed > 0f)
				{
					curstopSpeed -= time;
					if (curstopSpeed < 0f)
					{
						curstopSpeed = 0f;
					}
				}
				// Plates start moving once curTime exceeds 1. At 200 per unit of time, the first
				// pair needs 262 / 200 = 1.31 and the second pair 225 / 200 = 1.125.
				if (curTime > 1f)
				{
					// Only the left plate is checked against its target. The right plate moves by
					// the same step and is snapped in the same branch, which keeps the pair
					// symmetric because both slide distances are equal.
					if (left1Offset.X < left1Incoming.X)
					{
						left1Offset.X += time * 200f;
						right1Offset.X -= time * 200f;
						if (left1Offset.X > left1Incoming.X)
						{
							left1Offset.X = left1Incoming.X;
							right1Offset.X = right1Incoming.X;
						}
					}
					if (left2Offset.X < left2Incoming.X)
					{
						left2Offset.X += time * 200f;
						right2Offset.X -= time * 200f;
						if (left2Offset.X > left2Incoming.X)
						{
							left2Offset.X = left2Incoming.X;
							right2Offset.X = right2Incoming.X;
						}
					}
					// The phase switch needs all five armor plates dead; left3 and right3 are not
					// counted. userData records absolutePos.Y at the moment of the switch.
					if (left1Health <= 0f && left2Health <= 0f && right1Health <= 0f && right2Health <= 0f && topHealth <= 0f)
					{
						move = EMOVE.BOSS3_RETREAT;
						userData = absolutePos.Y;
					}
				}
			}
			else
			{
				// The inner plates part by 90 each. The top plate travels 337, which takes 1.685
				// at a rate of 200.
				if (left3Offset.X < left3Opening.X)
				{
					left3Offset.X += time * 200f;
					right3Offset.X -= time * 200f;
					if (left3Offset.X > left3Opening.X)
					{
						left3Offset.X = left3Opening.X;
						right3Offset.X = right3Opening.X;
					}
				}
				if (topOffset.Y < topOpening.Y)
				{
					topOffset.Y += time * 200f;
					// Clamping to exactly topOpening.Y is what lets the equality tests in
					// bulletHitUpdate and shoot become true.
					if (topOffset.Y > topOpening.Y)
					{
						topOffset.Y = topOpening.Y;
					}
				}
			}
			if (mainGame.detailLevel > 0)
			{
				// These two vectors are passed to every smoke emitter created this frame.
				tmpVec.X = 50f;
				tmpVec.Y = -500f;
				tmpVec2.X = -50f;
				tmpVec2.Y = -200f;
				if (left1Health <= 0f)
				{
					if (left1smoke <= 0f)
					{
						CParticleEmitter emitter = mainGame.gameLoop.getFreeParticleEmitter();
						// The timer resets to 0.05 to 0.49 even when no emitter is free, so an
						// empty pool only delays the next attempt.
						left1smoke = mainGame.random.Next(5, 50) / 100f;
						if (emitter != null)
						{
							emitter.hookId = 0;
							tempVector.X = absolutePos.X - 450f;
							tempVector.Y = absolutePos.Y - 100f;
							emitter.init(mainGame.gameLoop.particleSmokeTexture, tempVector, tempVector, tmpVec, tmpVec2, 0.1f, 0.5f, 2f, 0f, 0f);
							emitter.vrotation = MathHelper.ToRadians(45f);
							emitter.vscale = 0.3f;
							emitter.fadeinTime = 0.2f;
							emitter.emitt(1);
							emitter.blend = BlendState.AlphaBlend;
							mainGame.gameLoop.particleEmitter.Add(emitter);
						}
					}
					else
					{
						left1smoke -= time;
					}
				}
				if (left2Health <= 0f)
				{
					if (left2smoke <= 0f)
					{
						CParticleEmitter emitter = mainGame.gameLoop.getFreeParticleEmitter();
						left2smoke = mainGame.random.Next(5, 50) / 100f;
						if (emitter != null)
						{
							emitter.hookId = 0;
							tempVector.X = absolutePos.X - 300f;
							tempVector.Y = absolutePos.Y;
							emitter.init(mainGame.gameLoop.particleSmokeTexture, tempVector, tempVector, tmpVec, tmpVec2, 0.3f, 0.5f, 2f, 0f, 0f);
							emitter.vrotation = MathHelper.ToRadians(45f);
							emitter.vscale = 0.3f;
							emitter.fadeinTime = 0.2f;
							emitter.emitt(1);
							emitter.blend = BlendState.AlphaBlend;
							mainGame.gameLoop.particleEmitter.Add(emitter);
						}
					}
					else
					{
						left2smoke -= time;
					}
				}
				if (right1Health <= 0f)
				{
					if (right1smoke <= 0f)
					{
						CParticleEmitter emitter = mainGame.gameLoop.getFreeParticleEmitter();
						right1smoke = mainGame.random.Next(5, 50) / 100f;
						if (emitter != null)
						{
							emitter.hookId = 0;
							tempVector.X = absolutePos.X + 500f;
							tempVector.Y = absolutePos.Y - 50f;
							emitter.init(mainGame.gameLoop.particleSmokeTexture, tempVector, tempVector, tmpVec, tmpVec2, 0.1f, 0.5f, 2f, 0f, 0f);
							emitter.vrotation = MathHelper.ToRadians(45f);
							emitter.vscale = 0.3f;
							emitter.fadeinTime = 0.2f;
							emitter.emitt(1);
							emitter.blend = BlendState.AlphaBlend;
							mainGame.gameLoop.particleEmitter.Add(emitter);
						}
					}
					else
					{
						right1smoke -= time;
					}
				}
				if (right2Health <= 0f)
				{
					if (right2smoke <= 0f)
					{
						CParticleEmitter emitter = mainGame.gameLoop.getFreeParticleEmitter();
						right2smoke = mainGame.random.Next(5, 50) / 100f;
						if (emitter != null)
						{
							emitter.hookId = 0;
							tempVector.X = absolutePos.X + 300f;
							tempVector.Y = absolutePos.Y;
							emitter.init(mainGame.gameLoop.particleSmokeTexture, tempVector, tempVector, tmpVec, tmpVec2, 0.1f, 0.5f, 2f, 0f, 0f);
							emitter.vrotation = MathHelper.ToRadians(45f);
							emitter.vscale = 0.3f;
							emitter.fadeinTime = 0.2f;
							emitter.emitt(1);
							emitter.blend = BlendState.AlphaBlend;
							mainGame.gameLoop.particleEmitter.Add(emitter);
						}
					}
					else
					{
						right2smoke -= time;
					}
				}
				// Unlike the side plates, the top plate stops smoking once the phase switches to
				// RETREAT.
				if (move != EMOVE.BOSS3_RETREAT && topHealth <= 0f)
				{
					if (topsmoke <= 0f)
					{
						CParticleEmitter emitter = mainGame.gameLoop.getFreeParticleEmitter();
						topsmoke = mainGame.random.Next(5, 50) / 100f;
						if (emitter != null)
						{
							emitter.hookId = 0;
							tempVector.X = absolutePos.X;
							tempVector.Y = absolutePos.Y + 100f;
							emitter.init(mainGame.gameLoop.particleSmokeTexture, tempVector, tempVector, tmpVec, tmpVec2, 0.1f, 0.5f, 2f, 0f, 0f);
							emitter.vrotation = MathHelper.ToRadians(45f);
							emitter.vscale = 0.3f;
							emitter.fadeinTime = 0.2f;
							emitter.emitt(1);
							emitter.blend = BlendState.AlphaBlend;
							mainGame.gameLoop.particleEmitter.Add(emitter);
						}
					}
					else
					{
						topsmoke -= time;
					}
				}
			}
			// pos.Y shifts by currentLevelScollingSpeed every frame in both phases; the shift is
			// not scaled by time.
			pos.Y -= currentLevelScollingSpeed;
		}

		/// <summary>
		/// Score comes from the health actually removed, because health is clamped at 0. For
		/// example, health 50 and damage 80 leaves health 0 and awards 50. A null player gets no
		/// score.
		/// </summary>
		public override void dealDamage(float damage, CPlayer player)
		{
			float oldHealth = health;
			health -= damage;
			if (health <= 0f)
			{
				health = 0f;
				// On death the boss is reported destroyed, explosions are placed at the centres of
				// the six side plates (not the top plate), the boss is removed, and the level is
				// ended.
				mainGame.gameLoop.reportEnemyDestroyed(this, player);
				pos.Sub(left1Offset, out tmpVec);
				tmpVec.X += mainGame.gameLoop.boss3Texture[1].Width / 2f;
				tmpVec.Y += mainGame.gameLoop.boss3Texture[1].Height / 2f;
				indicateExplosion(tmpVec);
				pos.Sub(left2Offset, out tmpVec);
				tmpVec.X += mainGame.gameLoop.boss3Texture[3].Width / 2f;
				tmpVec.Y += mainGame.gameLoop.boss3Texture[3].Height / 2f;
				indicateExplosion(tmpVec);
				pos.Sub(left3Offset, out tmpVec);
				tmpVec.X += mainGame.gameLoop.boss3Texture[5].Width / 2f;
				tmpVec.Y += mainGame.gameLoop.boss3Texture[5].Height / 2f;
				indicateExplosion(tmpVec);
				pos.Sub(right1Offset, out tmpVec);
				tmpVec.X += mainGame.gameLoop.boss3Texture[2].Width / 2f;
				tmpVec.Y += mainGame.gameLoop.boss3Texture[2].Height / 2f;
				indicateExplosion(tmpVec);
				pos.Sub(right2Offset, out tmpVec);
				tmpVec.X += mainGame.gameLoop.boss3Texture[4].Width / 2f;
				tmpVec.Y += mainGame.gameLoop.boss3Texture[4].Height / 2f;
				indicateExplosion(tmpVec);
				pos.Sub(right3Offset, out tmpVec);
				tmpVec.X += mainGame.gameLoop.boss3Texture[6].Width / 2f;
				tmpVec.Y += mainGame.gameLoop.boss3Texture[6].Height / 2f;
				indicateExplosion(tmpVec);
				mainGame.gameLoop.reportEnemyRemove(this);
				mainGame.gameLoop.endLevel();
			}
			else
			{
				// While above 0, this makes drawBeforeBullet redraw the body additively as a hit
				// flash.
				healthIndicator = 0.1f;
			}
			if (player != null)
			{
				player.addScore(oldHealth - health);
			}
		}

		public override void drawBeforeBullet(Vector2 originPos, Color defaultSceneColor)
		{
			// Every part is drawn at originPos with its own offset as the origin; this is what
			// places each part around the body.
			mainGame.spriteBatch.Draw(texture, originPos, null, defaultSceneColor, rotation, bottomOffset, 1f, SpriteEffects.None, 0f);
			if (healthIndicator > 0f)
			{
				// The flash needs its own batch with BlendState_Add. Begin(orthoMatrix) afterwards
				// restores the normal batch, so any change to the normal Begin call must be
				// repeated at each of these restore points.
				mainGame.spriteBatch.End();
				mainGame.spriteBatch.Begin(SpriteSortMode.BackToFront, GameActivity.BlendState_Add, GameActivity.orthoMatrix);
				mainGame.spriteBatch.Draw(texture, originPos, null, defaultSceneColor, rotation, bottomOffset, 1f, SpriteEffects.None, 0f);
				mainGame.spriteBatch.End();
				mainGame.spriteBatch.Begin(GameActivity.orthoMatrix);
			}
			if (left1Health > 0f)
			{
				mainGame.spriteBatch.Draw(mainGame.gameLoop.boss3Texture[1], originPos, null, defaultSceneColor, rotation, left1Offset, 1f, SpriteEffects.None, 0f);
			}
			else
			{
				// A destroyed plate switches to its damaged texture, indices 8 to 12.
				mainGame.spriteBatch.Draw(mainGame.gameLoop.boss3Texture[8], originPos, null, defaultSceneColor, rotation, left1Offset, 1f, SpriteEffects.None, 0f);
			}
			if (left1Indicator)
			{
				mainGame.spriteBatch.End();
				mainGame.spriteBatch.Begin(SpriteSortMode.BackToFront, GameActivity.BlendState_Add, GameActivity.orthoMatrix);
				mainGame.spriteBatch.Draw(mainGame.gameLoop.boss3Texture[1], originPos, null, defaultSceneColor, rotation, left1Offset, 1f, SpriteEffects.None, 0f);
				mainGame.spriteBatch.End();
				mainGame.spriteBatch.Begin(GameActivity.orthoMatrix);
				// Clearing the flag here limits the flash to one drawn frame per hit.
				left1Indicator = false;
			}
			if (right1Health > 0f)
			{
				mainGame.spriteBatch.Draw(mainGame.gameLoop.boss3Texture[2], originPos, null, defaultSceneColor, rotation, right1Offset, 1f, SpriteEffects.None, 0f);
			}
			else
			{
				mainGame.spriteBatch.Draw(mainGame.gameLoop.boss3Texture[9], originPos, null, defaultSceneColor, rotation, right1Offset, 1f, SpriteEffects.None, 0f);
			}
			if (right1Indicator)
			{
				mainGame.spriteBatch.End();
				mainGame.spriteBatch.Begin(SpriteSortMode.BackToFront, GameActivity.BlendState_Add, GameActivity.orthoMatrix);
				mainGame.spriteBatch.Draw(mainGame.gameLoop.boss3Texture[2], originPos, null, defaultSceneColor, rotation, right1Offset, 1f, SpriteEffects.None, 0f);
				mainGame.spriteBatch.End();
				mainGame.spriteBatch.Begin(GameActivity.orthoMatrix);
				right1Indicator = false;
			}
			if (left2Health > 0f)
			{
				mainGame.spriteBatch.Draw(mainGame.gameLoop.boss3Texture[3], originPos, null, defaultSceneColor, rotation, left2Offset, 1f, SpriteEffects.None, 0f);
			}
			else
			{
				mainGame.spriteBatch.Draw(mainGame.gameLoop.boss3Texture[10], originPos, null, defaultSceneColor, rotation, left2Offset, 1f, SpriteEffects.None, 0f);
			}
			if (left2Indicator)
			{
				mainGame.spriteBatch.End();
				mainGame.spriteBatch.Begin(SpriteSortMode.BackToFront, GameActivity.BlendState_Add, GameActivity.orthoMatrix);
				mainGame.spriteBatch.Draw(mainGame.gameLoop.boss3Texture[3], originPos, null, defaultSceneColor, rotation, left2Offset, 1f, SpriteEffects.None, 0f);
				mainGame.spriteBatch.End();
				mainGame.spriteBatch.Begin(GameActivity.orthoMatrix);
				left2Indicator = false;
			}
			if (right2Health > 0f)
			{
				mainGame.spriteBatch.Draw(mainGame.gameLoop.boss3Texture[4], originPos, null, defaultSceneColor, rotation, right2Offset, 1f, SpriteEffects.None, 0f);
			}
			else
			{
				mainGame.spriteBatch.Draw(mainGame.gameLoop.boss3Texture[11], originPos, null, defaultSceneColor, rotation, right2Offset, 1f, SpriteEffects.None, 0f);
			}
			if (right2Indicator)
			{
				mainGame.spriteBatch.End();
				mainGame.spriteBatch.Begin(SpriteSortMode.BackToFront, GameActivity.BlendState_Add, GameActivity.orthoMatrix);
				mainGame.spriteBatch.Draw(mainGame.gameLoop.boss3Texture[4], originPos, null, defaultSceneColor, rotation, right2Offset, 1f, SpriteEffects.None, 0f);
				mainGame.spriteBatch.End();
				mainGame.spriteBatch.Begin(GameActivity.orthoMatrix);
				right2Indicator = false;
			}
			// The inner plates are always drawn with their intact textures.
			mainGame.spriteBatch.Draw(mainGame.gameLoop.boss3Texture[5], originPos, null, defaultSceneColor, rotation, left3Offset, 1f, SpriteEffects.None, 0f);
			mainGame.spriteBatch.Draw(mainGame.gameLoop.boss3Texture[6], originPos, null, defaultSceneColor, rotation, right3Offset, 1f, SpriteEffects.None, 0f);
			if (topHealth > 0f)
			{
				mainGame.spriteBatch.Draw(mainGame.gameLoop.boss3Texture[7], originPos, null, defaultSceneColor, rotation, topOffset, 1f, SpriteEffects.None, 0f);
			}
			else
			{
				mainGame.spriteBatch.Draw(mainGame.gameLoop.boss3Texture[12], originPos, null, defaultSceneColor, rotation, topOffset, 1f, SpriteEffects.None, 0f);
			}
			if (topIndicator)
			{
				mainGame.spriteBatch.End();
				mainGame.spriteBatch.Begin(SpriteSortMode.BackToFront, GameActivity.BlendState_Add, GameActivity.orthoMatrix);
				mainGame.spriteBatch.Draw(mainGame.gameLoop.boss3Texture[7], originPos, null, defaultSceneColor, rotation, topOffset, 1f, SpriteEffects.None, 0f);
				mainGame.spriteBatch.End();
				mainGame.spriteBatch.Begin(GameActivity.orthoMatrix);
				topIndicator = false;
			}
		}
	}
}
