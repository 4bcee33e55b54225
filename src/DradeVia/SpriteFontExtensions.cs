/*
 * Loads a SpriteFont asset by name through the given ContentManager, which caches loaded assets.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;


namespace DradeVia
{
public static class SpriteFontExtensions
{
	public static SpriteFont loadSpriteFont(MACE.GameActivity mGame, ContentManager Content, String filename)
	{
		return Content.Load<SpriteFont>(filename);
	}
}
}
