using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

using DradeVia;

namespace MACE
{
    // represents one explosion, which will be hold in an emitter object
    public class CParticleEmitter
    {
        /// <summary>
        /// Tag copied from the spawning hotspot type, so that other code can find this emitter by
        /// owner.
        /// </summary>
        public int hookId = 0;

        // the maximum number of explosions (tweak the number, so that the game is not slowed down)
        private static int maxDrops = 10;

        // a list of explosions that can emmitt 
        private CParticle[] drops;

        // texture that will be drawn
        private Texture2D texture;
        private CAnimObject anim;

        // describes the lifetime of one explosion
        private float maxLifeTime;

        // the position offset, so that other things can be drawn otherwise - kinda hacky
        public float offsetX, offsetY;

        // after this time, no more particles according the emittTime and deltaEmitt will be emitted
        private float emittTime;

        // particles emitted only after time
        private float deltaEmitt;

        // scale range for a particle
        private float minScale;
        private float maxScale;

        // indicates, if there are any particles still alive
        public bool isThere;

        // game object
        private GameActivity mGame;

        // time after the last particle emission
        private float lastEmitt;

        /// <summary>
        /// aPosition/bPosition and aVelocity/bVelocity are corners of ranges. emitt(count) picks a
        /// random value between them on each axis.
        /// </summary>
        private Vector2 aPosition = new Vector2(0, 0);
        private Vector2 bPosition = new Vector2(0, 0);
        private Vector2 aVelocity = new Vector2(0, 0);
        private Vector2 bVelocity = new Vector2(0, 0);

        /// <summary>
        /// Scratch vectors reused on every emission and draw, so no new Vector2 is made per
        /// particle.
        /// </summary>
        private Vector2 tempVector1 = new Vector2(0, 0);
        private Vector2 tempVector2 = new Vector2(0, 0);

        /// <summary>
        /// Reset to null by init. The shown code never reads it.
        /// </summary>
        public CPlayer isOnPlayer;

        // values for rotation per particle and scale per particle
        public float vscale, vrotation;

        public BlendState blend;

        public bool dontFade;

        /// <summary>
        /// Set by emittAll so that the timed emitt() keeps refilling the whole pool instead of one
        /// particle at a time.
        /// </summary>
        bool emittAllParticles = false;

        /// <summary>
        /// When above zero, each new particle fades in over this time before the normal lifetime
        /// fade starts.
        /// </summary>
        public float fadeinTime;

        public bool noOffset;

        /// <summary>
        /// All particles are made once, here. init and emitt only reuse them, so an emitter can be
        /// recycled without new allocations.
        /// </summary>
        public CParticleEmitter(GameActivity game)
        {
            drops = new CParticle[maxDrops];
            for (int a = 0; a < maxDrops; a++)
            {
                // initialize a particle
                drops[a] = new CParticle(game);
            }
            // init attributes
            mGame = game;

            blend = GameActivity.BlendState_Add;
        }

        // init the explosion with anim object
        public void init(CAnimObject an, Vector2 apos, Vector2 bpos, Vector2 avel, Vector2 bvel, float minscale, float maxscale, float imaxLifeTime, float emittTime, float deltaEmitt)
        {
            // The texture overload resets anim to null, so anim has to be assigned after that call
            // returns.
            init(an.getTexture(), apos, bpos, avel, bvel, minscale, maxscale, imaxLifeTime, emittTime, deltaEmitt);
            anim = an;
        }

        // init with a texture
        public void init(Texture2D tex, Vector2 apos, Vector2 bpos, Vector2 avel, Vector2 bvel, float minscale, float maxscale, float imaxLifeTime, float emittTime = 0f, float deltaEmitt = 0f)
        {

            // Everything that callers may change after init is reset here, so a pooled emitter
            // does not keep settings from its last use.
            dontFade = false;
            noOffset = false;

            anim = null;
            blend = GameActivity.BlendState_Add;
            vrotation = 0;
            vscale = 0;
            isOnPlayer = null;

            for (int a = 0; a < maxDrops; a++)
            {
                // in the beginning, there are no explosions
                drops[a].isThere = false;
                // center of the image will be the origin
                drops[a].origin.X = tex.Width / 2f;
                drops[a].origin.Y = tex.Height / 2f;
            }
            maxLifeTime = imaxLifeTime;
            texture = tex;

            offsetX = 0;
            offsetY = 0;

            aPosition.X = apos.X;
            aPosition.Y = apos.Y;
            bPosition.X = bpos.X;
            bPosition.Y = bpos.Y;

            aVelocity.X = avel.X;
            aVelocity.Y = avel.Y;
            bVelocity.X = bvel.X;
            bVelocity.Y = bvel.Y;

            minScale = minscale;
            maxScale = maxscale;

            // The emitter counts as alive right away, even before any particle exists. update
            // clears this on its first tick if nothing was emitted.
            isThere = true;

            // Starting lastEmitt at deltaEmitt lets the first emit call pass the rate check at
            // once.
            lastEmitt = deltaEmitt;

            this.emittTime = emittTime;
            this.deltaEmitt = deltaEmitt;

            fadeinTime = 0;
        }

        // emitt explosions between two points
        public void emitt(Vector2 pos)
        {
            // Any single-point emission cancels emit-all mode for later timed emits.
            emittAllParticles = false;
            if (!isThere)
                return;

            // check, if enough time is passed between two explosions
            if (lastEmitt < deltaEmitt)
                return;

            // is reset to 0
            lastEmitt = 0;

            // At most one particle per call. If all maxDrops are alive, the call does nothing, but
            // lastEmitt has already been reset.
            for (int a = 0; a < maxDrops; a++)
            {
                // lets find the first, that is currently not alive
                if (!drops[a].isThere)
                {

                    // random velocity and scale
                    tempVector1.X = mGame.random.Next((int)MathHelper.Min(aVelocity.X, bVelocity.X), (int)MathHelper.Max(aVelocity.X, bVelocity.X));
                    tempVector1.Y = mGame.random.Next((int)MathHelper.Min(aVelocity.Y, bVelocity.Y), (int)MathHelper.Max(aVelocity.Y, bVelocity.Y));

                    // now init the particle
                    if (anim != null)
                    {
                        // Scale is picked in thousandths so that Random.Next, which works on
                        // integers, gives fractional scales.
                        drops[a].init(new CAnimObject(anim, mGame), pos, tempVector1, ((float)mGame.random.Next((int)(MathHelper.Min(minScale, maxScale) * 1000), (int)(MathHelper.Max(minScale, maxScale) * 1000))) / 1000,
                                    maxLifeTime);
                        drops[a].curfadeinTime = drops[a].fadeinTime = fadeinTime;
                    }
                    else
                    {
                        drops[a].init(texture, pos, tempVector1, ((float)mGame.random.Next((int)(MathHelper.Min(minScale, maxScale) * 1000), (int)(MathHelper.Max(minScale, maxScale) * 1000))) / 1000,
                                    maxLifeTime);
                        drops[a].curfadeinTime = drops[a].fadeinTime = fadeinTime;
                    }
                    drops[a].vscale = vscale;
                    drops[a].vrotation = vrotation;

                    // than we are done
                    break;
                }
            }
        }

        // number is how many explosions will be emitted
        public void emitt(int count)
        {
            // The same rate gate as the other overloads. When the pool is full, fewer than count
            // particles start, with no error.
            if (!isThere)
                return;

            // check, if enough time is passed between two explositions
            if (lastEmitt < deltaEmitt)
                return;

            lastEmitt = 0;

            if (count > maxDrops)
                count = maxDrops;

            // start emission
            for (int a = 0; a < count; a++)
            {
                // The inner loop takes the first free slot for each of the count particles, so
                // each pass fills one more slot.
                for (int b = 0; b < maxDrops; b++)
                {

                    // let's find a particle, that is currently not in use
                    if (!drops[b].isThere)
                    {

                        // random max and min values
                        if (aVelocity.X != bVelocity.X)
                            tempVector2.X = mGame.random.Next((int)MathHelper.Min(aVelocity.X, bVelocity.X),
                                                    (int)MathHelper.Max(aVelocity.X, bVelocity.X));
                        else
                            tempVector2.X = aVelocity.X;

                        if (aVelocity.Y != bVelocity.Y)
                            tempVector2.Y = mGame.random.Next((int)MathHelper.Min(aVelocity.Y, bVelocity.Y),
                                                    (int)MathHelper.Max(aVelocity.Y, bVelocity.Y));
                        else
                            tempVector2.Y = aVelocity.Y;

                        if (aPosition.X != bPosition.X)
                            tempVector1.X = mGame.random.Next((int)MathHelper.Min(aPosition.X, bPosition.X),
                                                    (int)MathHelper.Max(aPosition.X, bPosition.X));
                        else
                            tempVector1.X = aPosition.X;

                        if (aPosition.Y != bPosition.Y)
                            tempVector1.Y = mGame.random.Next((int)MathHelper.Min(aPosition.Y, bPosition.Y),
                                                    (int)MathHelper.Max(aPosition.Y, bPosition.Y));
                        else
                            tempVector1.Y = aPosition.Y;

                        float sc = 1;
                        // Example: minScale 2, maxScale 3 gives Next(2000, 3000)/1000, a value in
                        // [2.0, 3.0).
                        if (minScale != maxScale)
                            sc = ((float)mGame.random.Next((int)(MathHelper.Min(minScale, maxScale) * 1000),
                                                                    (int)(MathHelper.Max(minScale, maxScale) * 1000))) / 1000;
                        else
                            sc = minScale;

                        // now we can init the explosion
                        if (anim != null)
                        {
                            drops[b].init(new CAnimObject(anim, mGame), tempVector1, tempVector2, sc, maxLifeTime);
                            drops[b].curfadeinTime = drops[b].fadeinTime = fadeinTime;
                        }
                        else
                        {
                            drops[b].init(texture, tempVector1, tempVector2, sc, maxLifeTime);
                            drops[b].curfadeinTime = drops[b].fadeinTime = fadeinTime;
                        }

                        drops[b].vscale = vscale;
                        drops[b].vrotation = vrotation;

                        // then we are through
                        break;
                    }
                }
            }
            // This reset happens before emittAll sets the flag again, so only emittAll leaves
            // emit-all mode on.
            emittAllParticles = false;
        }

        /// <summary>
        /// Tries to fill every free slot, then keeps timed emits in whole-pool mode.
        /// </summary>
        public void emittAll()
        {
            emitt(maxDrops);
            emittAllParticles = true;
        }

        // simple default emission
        public void emitt()
        {
            if (!isThere)
                return;

            // Timed emission runs only while emittTime, which update counts down, is still
            // positive. A zero emittTime from init makes this a no-op.
            if (emittTime <= 0)
                return;

            if (lastEmitt < deltaEmitt)
                return;

            if (!emittAllParticles)
                emitt(1);
            else
                emittAll();

            // Redundant after the inner call, which already resets lastEmitt. Kept so the timer
            // restarts even when that call returns early.
            lastEmitt = 0;
        }

        // now we can update our emitter
        public void update(float time)
        {
            // check, if the emitter is still in use
            if (!isThere)
                return;

            // Counted down even after it goes negative. The only check is emittTime <= 0 in
            // emitt().
            emittTime -= time;

            // increase the time since the last explosion
            lastEmitt += time;

            // The emitter dies once no particle is alive. Because of that, an emitter whose pool
            // is empty after an emit is dropped on the next update.
            bool killIt = true;

            // update all particles, if on is still in use, the othe stops too
            // maybe not the best solution, but works fine for me
            for (int a = 0; a < maxDrops; a++)
            {
                if (drops[a].isThere)
                {
                    isThere = true;
                    drops[a].update(time);
                    killIt = false;
                }
            }

            if (killIt)
                isThere = false;
        }

        // this method is tailored for the enemy-game
        public void draw(Color defaultSceneColor)
        {

            if (!isThere)
                return;

            // The caller's batch is ended so that the particles can be drawn with this emitter's
            // blend state. The default batch is reopened at the end.
            mGame.spriteBatch.End();
            mGame.spriteBatch.Begin(SpriteSortMode.BackToFront, blend, GameActivity.orthoMatrix);
            for (int a = 0; a < maxDrops; a++)
            {
                if (drops[a].isThere)
                {
                    // compute alpha value
                    drops[a].sceneColor.A = defaultSceneColor.A;
                    if (drops[a].curfadeinTime > 0)
                    {
                        // Fade in: alpha goes from 0 to the full scene alpha as curfadeinTime
                        // falls. Example: 0.2 left of 0.5 gives 60 percent alpha.
                        drops[a].sceneColor.A = (byte)(defaultSceneColor.A * (1 - drops[a].curfadeinTime / drops[a].fadeinTime));
                    }
                    else
                    {
                        drops[a].sceneColor.A = defaultSceneColor.A;
                        // Fade out over maxLifeTime after fade in. A zero maxLifeTime skips this
                        // and avoids dividing by zero.
                        if (!dontFade && maxLifeTime > 0)
                            drops[a].sceneColor.A -= (byte)(drops[a].sceneColor.A * ((drops[a].lifeTime - drops[a].fadeinTime) / maxLifeTime));
                    }
                    // RGB is set equal to alpha, so under additive blending the colour fades
                    // together with the alpha.
                    drops[a].sceneColor.R = drops[a].sceneColor.G = drops[a].sceneColor.B = drops[a].sceneColor.A;

                    // position
                    tempVector1.X = drops[a].pos.X + offsetX;
                    if (GameActivity.modi3D)
                    {
                        // In 3D mode the particles are shifted by part of the in-game x offset,
                        // which gives a parallax look.
                        tempVector1.X += GameActivity.inGameXOffset * 0.15f;
                    }
                    tempVector1.Y = drops[a].pos.Y + offsetY;

                    if (drops[a].anim != null)
                        mGame.spriteBatch.Draw(drops[a].anim.getTexture(),
                                tempVector1,
                               null,
                               drops[a].sceneColor,
                               drops[a].rotation,
                               drops[a].origin,
                               drops[a].scale,
                               SpriteEffects.None,
                               0f);
                    else
                        mGame.spriteBatch.Draw(drops[a].mTexture,
                               tempVector1,
                               null,
                               drops[a].sceneColor,
                               drops[a].rotation,
                               drops[a].origin,
                               drops[a].scale,
                               SpriteEffects.None,
                               0f);
                }
            }
            mGame.spriteBatch.End();

            // Reopens with the plain orthographic batch that the callers expect to still be
            // active.
            mGame.spriteBatch.Begin(GameActivity.orthoMatrix);
        }

    }
}
