using System;

using Microsoft.Xna.Framework;
using DradeVia;

namespace MACE
{
	// A sound which can only get played after a while
    public class CTimedSound 
	{
		/// <summary>
		/// Shared sound object; this class only gates how often play() forwards to it.
		/// </summary>
		private CSound sound;

		// timer set when playing the sound next time
		private float ftime;
		
		// in seconds - after this time the next sound can be played
		private float minTime = 0.1f;

		public CTimedSound(CSound snd)
		{
			sound = snd;
		}

		/// <summary>
		/// plays the sound if the timer has expired
		/// </summary>
		public void play()
		{
			// Calls inside the pause are dropped, not queued; ftime starts at 0, so the first call
			// always plays.
			if (ftime <= 0.0f)
			{
				sound.play();
				ftime = minTime;
			}
		}
		
		/// <summary>
		/// updates the timer
		/// </summary>
		/// <param name="time">
		/// A <see cref="System.Single"/>
		/// </param>
		public void update(float time)
		{
			// Stops counting once at or below zero, so a long idle cannot push ftime far negative.
			if (ftime > 0)
			{
				ftime -= time;
			}
		}
		
	}
}
