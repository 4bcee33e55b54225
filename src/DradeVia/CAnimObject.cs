/*
 * Plays a frame animation in one of two modes, depending on whether a keyframe table was given to
 * init. Without a table, elapsed time adds up in currentFrameTime, and getTexture divides it by
 * frameTime (1/fps) to pick a frame. In this mode loop counts passes, and -1 repeats forever. With
 * a table, each row holds a texture index and a duration, and update counts the duration down. An
 * init overload must run before update or getTexture, because only init builds the texture array.
 * stop, pause, reset and play rewrite the playback state between updates, and each update
 * recomputes the flag that isEnd returns.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using MACE; 

namespace DradeVia
{
	public class CAnimObject
	{
		/// <summary>
		/// Own array of texture references, so later changes to a caller's array do not affect it,
		/// though the textures themselves are shared.
		/// </summary>
		private Texture2D[] texture;
		private int count;
		double frameTime;
		float animTime;
		float currentFrameTime;
		int loop;
		public int currentloop;
		public bool stopped;
	    public bool isBlend;
		public BlendState blend;
	    float[][] keyframe;
        int keyFrameCount;
		float currentKeyFrameTime;
        int currentKeyFrame;
        bool bIsEnd;

        MACE.GameActivity mainGame;

	    /// <summary>
	    /// Copies frame-mode settings only. The keyframe table is not copied, so the copy always
	    /// plays by frame time, restarted with the source's loop count.
	    /// </summary>
	    public CAnimObject(CAnimObject anim, MACE.GameActivity mGame)
		{		
			texture=new Texture2D[anim.count];
			for(int i=0; i<anim.count; i++)
				texture[i]=anim.texture[i];
			
			count=anim.count;
			frameTime=anim.frameTime;
			animTime=anim.animTime;
			stopped=false;
			loop=anim.loop;
			blend=anim.blend;
			isBlend=anim.isBlend;

            mainGame = mGame;
		}

        public CAnimObject(MACE.GameActivity mGame)
        {
            mainGame = mGame;
        }

        /// <summary>
        /// Keyframe mode: column 0 of each row is a texture index and column 1 its duration. The
        /// array is sized to the largest index plus one, so indices 0, 2, 1 give count 3, and tex
        /// must hold at least that many. animTime is summed with +=, so it adds to any earlier
        /// value.
        /// </summary>
        public void init(float[][] kf, int kfcount, Texture2D[] tex, bool lp)
        {
            count = 0;
            for(int a = 0; a < kfcount; a++)
            {
                if (count < kf[a][0])
                    count = (int)kf[a][0];
            }

            count++;
            
            texture = new Texture2D[count];
            for (int i = 0; i < count; i++)
                texture[i] = tex[i];

            keyframe = kf;
            keyFrameCount = kfcount;

            // -1 marks endless looping; 0 holds at the end of a pass (see update).
            if (lp)
                loop = -1;
            else
                loop = 0;

            if (keyframe != null)
            {
                for (int a = 0; a < keyFrameCount; a++)
                    animTime += keyframe[a][1];

                currentKeyFrameTime = keyframe[0][1];
                currentKeyFrame = 0;
            }
        }

		/// <summary>
		/// Same as the four-argument init below, but also records a blend state and sets isBlend.
		/// </summary>
		public void init(Texture2D[] tex, int cnt, int fps, int loop, BlendState blend)
		{
            this.blend = blend;
            isBlend = true;

		    texture = new Texture2D[cnt];
			for(int i=0; i<cnt; i++)
				texture[i]=tex[i];
			
			count=cnt;
			frameTime=(1.0f/fps);
			animTime=(float)(frameTime*count);
			this.loop=loop;
			currentloop=0;
		}

        /// <summary>
        /// Only drops references and does not dispose the textures. Returns null so callers can
        /// write anim = anim.dispose().
        /// </summary>
        public CAnimObject dispose()
        {    
            if (texture != null)
            {
                for (int i = 0; i < count; i++)
                    if (texture[i] != null)
                        texture[i] = null;

                texture = null;
            }
        
            return null;
        }

		/// <summary>
		/// Loads frames from content under path. A string asset named "files" lists one frame name
		/// per line. If loading it throws for any reason, a single texture named "1" is loaded
		/// instead.
		/// </summary>
		public void init(string path, int fps, int loop)
		{
            path=path.Replace("/", GameActivity.fileSeperator);
            string[] entries = null;
            string fileList;

		    try
		    {
		        fileList = mainGame.Content.Load<string>(path + GameActivity.fileSeperator + "files");

            }
		    catch
		    {
                Texture2D[] tex = new Texture2D[1];
                tex[0] = mainGame.Content.Load<Texture2D>(path + GameActivity.fileSeperator + "1");

                init(tex, 1, fps, loop);
                return;
            }
            
            // Removes carriage returns so lines ending in CRLF split cleanly on '\n'; empty lines,
            // such as after a trailing newline, name no frame.
            fileList = fileList.Replace("\r", "");

            char[] trennArray = {'\n'};
            entries = fileList.Split(trennArray, StringSplitOptions.RemoveEmptyEntries);

            int cnt = entries.Length;

		    Texture2D[] textures = new Texture2D[cnt];

		    int g = 0;
            foreach (string s in entries)
		        textures[g++] = mainGame.Content.Load<Texture2D>(path + GameActivity.fileSeperator + s.Replace(".png", ""));

            init(textures, cnt, fps, loop);
		}

		public void init(Texture2D[] tex, int cnt, int fps, int loop)
		{
			texture=new Texture2D[cnt];
			for(int i=0; i<cnt; i++)
				texture[i]=tex[i];
			
			count=cnt;
			frameTime=(1.0f/fps);
			animTime=(float)(frameTime*count);
			this.loop=loop;
			currentloop=0;
		}
		
		/// <summary>
		/// Has no effect in keyframe mode, where durations come from the table.
		/// </summary>
		public void setFps(int fps)
		{
		    if (keyframe != null)
		        return;

			frameTime=(1.0f/fps);
			animTime=(float)(frameTime*count);
		}
		
		/// <summary>
		/// stop rewinds, while pause keeps the current position. Both set loop to 0, which freezes
		/// frame-mode playback until play gives a new count.
		/// </summary>
		public void stop()
		{
			reset();
			currentloop=0;
			stopped=true;
			loop=0;
		}
		
		public void pause()
		{
			currentloop=0;
			stopped=true;
			loop=0;
		}
		
		public void reset()
		{
		    if (keyframe == null)
		        currentFrameTime = 0;
		    else
		    {
		        currentKeyFrame = 0;
                currentKeyFrameTime = keyframe[0][1];
		    }
		        
			currentloop=0;
			stopped=false;
		}
		
		public void play(int loop)
		{
			reset();
			this.loop=loop;
		}
		
		/// <summary>
		/// Frame-mode example with 5 frames at 10 fps and loop 2, so animTime is 0.5. After 0.5 s,
		/// currentloop becomes 1 and time wraps to 0. After 1.0 s it becomes 2, time is clamped to
		/// animTime (the last frame), and stopped and the end flag are set. Any overshoot past
		/// animTime is dropped on wrap.
		/// </summary>
		public void update(float time)
		{		
		    bIsEnd = false;

		    if (keyframe == null)
		    {
		        // Once a finite count is reached, including 0, the frame stays where it is.
		        if (loop > -1 && currentloop >= loop)
		            return;

		        currentFrameTime += time;
		        if (currentFrameTime >= animTime)
		        {
		            if (loop > -1)
		            {
		                currentloop += 1;
		                if (currentloop < loop)
		                    currentFrameTime = 0;
		                else
		                {
		                    currentFrameTime = animTime;
		                    stopped = true;
		                    bIsEnd = true;
		                }
		            }
                    else
                        currentFrameTime = 0;			
		        }
		    }
		    else
		    {
		        currentKeyFrameTime -= time;
		        if (currentKeyFrameTime <= 0)
		        {
		            currentKeyFrame++;
		            // Reaching the last row ends a pass. When looping it wraps to row 0; otherwise
		            // the row before last is held and repeats its duration. The last row is never
		            // made current, so with 4 rows, rows 0, 1 and 2 are shown.
		            if (currentKeyFrame == keyFrameCount - 1)
		            {
		                currentKeyFrame = loop == -1 ? 0 : currentKeyFrame - 1;
		                bIsEnd = true;
		            }

		            currentKeyFrameTime = keyframe[currentKeyFrame][1];
		        }
		    }      
		}

		public Texture2D getTexture()
		{
            if (keyframe != null)
            {
                return
                    texture[(int) keyframe[currentKeyFrame][0]];
            }

			// Example: currentFrameTime 0.25 with frameTime 0.1 selects frame 2. Times past the
			// end clamp to count-1.
			int texId=(int)(currentFrameTime/frameTime);			
			if(texId<0) texId=0;
			else if(texId>(count-1)) texId=count-1;			
			return texture[texId];			
		}
		
		/// <summary>
		/// True only right after the update call that finished a pass, since every update clears it
		/// first.
		/// </summary>
		public bool isEnd()
		{
		    return bIsEnd;
		}
		
		/// <summary>
		/// Frame mode only. An index past the end shows the last frame through the clamp in
		/// getTexture.
		/// </summary>
		public void setFramePos(int index)
		{
			currentFrameTime=(float)(frameTime*index);
		}
	}

}
