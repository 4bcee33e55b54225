/*
 * Holds a fixed-size polygon of Vector2 vertices that can be positioned, copied, translated,
 * rotated about a pivot and tested against points or rectangles. Rotation writes into a second,
 * caller-supplied polygon, so the source vertices stay unchanged. The rectangle test builds each
 * corner in one static vector shared by every instance and passes it to the even-odd point test.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace DradeVia
{
public class CVertices2D
{
	public CVertices2D(int count)
	{
		this.count=count;
		vert=new Vector2[count];
		for(int ii=0;ii<count; ii++)
			vert[ii]=new Vector2();
	}
	
	public void setPos(int index, float x, float y)
	{
		vert[index].X=x;
		vert[index].Y=y;
	}
	
	public Vector2 getVertex(int index)
	{
		return vert[index];
	}
	
	public void copyVerticesTo(CVertices2D outVertices)
	{
	   // When the counts differ, the target gets a new array of this size before the values are
	   // copied.
	   if(count!=outVertices.count)
	   {
	   		outVertices.vert=null;
	   		outVertices.vert=new Vector2[count];
			for(int ii=0;ii<count; ii++)
			outVertices.vert[ii]=new Vector2();
	   		outVertices.count=count;
	   }
	
	   for(int ii=0;ii<count; ii++)
	   {
		 outVertices.vert[ii]=vert[ii];
	   }
	}
	
	public void translate(Vector2 pos)
	{
	   for(int ii=0;ii<count; ii++)
	   {
			vert[ii].X+=pos.X;
			vert[ii].Y+=pos.Y;
	   }
	}
	
	/// <summary>
	/// Rotates each vertex by angle radians about origin in three passes (shift, rotate, shift
	/// back) and writes the result into outVertices, which must already hold at least count
	/// vertices. For example, angle π/2, origin (0,0) and vertex (1,0) give (0,1).
	/// </summary>
	public void getRotatedVertices(float angle, Vector2 origin, CVertices2D outVertices)
	{
		float cosine = (float)Math.Cos(angle);
		float sine = (float)Math.Sin(angle);
		
		for(int ii=0; ii<count; ii++)
		{
			outVertices.vert[ii].X = vert[ii].X - origin.X;
			outVertices.vert[ii].Y = vert[ii].Y - origin.Y;
		}
		
		for(int ii=0; ii<count; ii++)
		{
			float tempX = outVertices.vert[ii].X * cosine - outVertices.vert[ii].Y * sine;
			float tempY = outVertices.vert[ii].Y * cosine + outVertices.vert[ii].X * sine;
			
			outVertices.vert[ii].X = tempX;
			outVertices.vert[ii].Y = tempY;
		}
		
		for(int ii=0; ii<count; ii++)
		{
			outVertices.vert[ii].X += origin.X;
			outVertices.vert[ii].Y += origin.Y;
		}
		
	}
	
	static Vector2 tmpVector=new Vector2();
	/// <summary>
	/// Returns true when any of the four rectangle corners lies inside the polygon; the polygon's
	/// edges are not tested against the rectangle.
	/// </summary>
	public  Boolean Intersects(Rectangle rect)
	{
		tmpVector.X=rect.X;tmpVector.Y=rect.Y;
		if (this.Intersects(tmpVector))
			return true;
		tmpVector.X=rect.X+rect.Width;tmpVector.Y=rect.Y;
		if (this.Intersects(tmpVector))
			return true;
		tmpVector.X=rect.X+rect.Width;tmpVector.Y=rect.Y+rect.Height;
		if (this.Intersects(tmpVector))
			return true;
		tmpVector.X=rect.X;tmpVector.Y=rect.Y+rect.Height;
		if (this.Intersects(tmpVector))
			return true;
	
		return false;
	}
	
	//Test if pos is within the polygon defined by verts[nVertices]
	public  Boolean Intersects(Vector2 pos)
	{
		int i, j;
		bool c = false;
		
		// Each edge that straddles pos.Y under the half-open rule toggles c when pos lies left of
		// it, so the division never sees two equal Y values. With the square (0,0)-(10,10) and pos
		// (5,5), only the edge at x=10 toggles, giving true; zero vertices give false.
		for (i = 0, j = count-1; i < count; j = i++) 
		{
		  if ((((vert[i].Y <= pos.Y) && (pos.Y < vert[j].Y)) ||
		       ((vert[j].Y <= pos.Y) && (pos.Y < vert[i].Y))) &&
		      (pos.X < (vert[j].X - vert[i].X) * (pos.Y - vert[i].Y) / (vert[j].Y - vert[i].Y) + vert[i].X))
		    c = !c;
		}
		return c;
	}
	
	
	
	// vertices in object space if applied to an object
	Vector2[] vert;
	int count;
}
}
