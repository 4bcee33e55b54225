/*
 * Per-channel color helpers that put their result in outColor; the receiver is a struct copy, so
 * the caller's own Color is left unchanged.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace DradeVia
{
public static class ColorExtensions
{
	public static void copyColorFrom(this Color @this, Color inColor, out Color outColor) 
	{
		@this.A=inColor.A;
		@this.R=inColor.R;
		@this.G=inColor.G;
		@this.B=inColor.B;
		outColor=@this;
	}
	
	/// <summary>
	/// Takes the smaller value of each channel, A included; for example, A,R of (200,50) with
	/// (100,80) yields (100,50).
	/// </summary>
	public static void copyColorIfLighter(this Color @this, Color inColor, out Color outColor) 
	{
		if(@this.A>inColor.A) @this.A=inColor.A;
		if(@this.R>inColor.R) @this.R=inColor.R;
		if(@this.G>inColor.G) @this.G=inColor.G;
		if(@this.B>inColor.B) @this.B=inColor.B;
		outColor=@this;
	}
	
	/// <summary>
	/// Takes the larger value of each channel, A included.
	/// </summary>
	public static void copyColorIfDarker(this Color @this, Color inColor, out Color outColor) 
	{
		if(@this.A<inColor.A) @this.A=inColor.A;
		if(@this.R<inColor.R) @this.R=inColor.R;
		if(@this.G<inColor.G) @this.G=inColor.G;
		if(@this.B<inColor.B) @this.B=inColor.B;
		outColor=@this;
	}
}
}
