/*
 * Helpers for game data files: saving builds XML through an XmlWriter on a stream from the game
 * container, and loading reads a whole file into an XDocument held in an XDoc. Writing must go in
 * the order startDoc, then nested startElement, writeAttribute and endElement calls, then endDoc.
 * Attribute readers fall back to an empty string, 0, 0.0f or false when an attribute is missing,
 * empty or unparsable. Exceptions inside the try blocks are discarded, so failures are not
 * reported.
 */
using System;
using Microsoft.Xna.Framework;
using System.Xml;
using Microsoft.Xna.Framework.Content;
using System.IO;
using System.Xml.Linq;

namespace DradeVia
{
public static class MiscHelper
{
	/// <summary>
	/// Builds a gray with R=G=B=A from alpha scaled to 0–255 and capped at maxColorAlpha.A. For
	/// example, alpha 0.5 gives 127 after truncation, and a limit alpha of 100 caps it to 100.
	/// </summary>
	public static void getNewColorFromAlpha(Color maxColorAlpha, out Color outColor, float alpha)
	{
		outColor=Color.White;
		outColor.A=(byte)(255*alpha);
	
		if(outColor.A > maxColorAlpha.A)
			outColor.A=maxColorAlpha.A;
	
		outColor.R=outColor.G=outColor.B=outColor.A;
	}
	
	public static String parseStringOfNamedNodeMapItem(XNode attribs, String name)
	{
		try
		{
			return getAttribute(attribs,name);
		}
		catch (Exception e)
		{
		}
		return "";
	}
	
	
	public static XmlWriter startDoc(String filename, String startElement)
	{
		Stream lfile=MACE.GameActivity.container.OpenFile(filename, FileMode.Create);
		XmlWriterSettings settings=new XmlWriterSettings();
		// Because CloseOutput is set, closing the writer in endDoc also closes the file stream.
		settings.CloseOutput=true;
	
		XmlWriter writer=XmlWriter.Create(lfile, settings);
	
		writer.WriteStartDocument();
		writer.WriteStartElement(startElement);
	
		return writer;
	}
	
	/// <summary>
	/// Closes the root element opened by startDoc, finishes the document, and closes both the
	/// writer and the stream; any error is ignored.
	/// </summary>
	public static void endDoc(XmlWriter writer, String filename, String startElement)
	{
		try
		{
			writer.WriteEndElement();
			writer.WriteEndDocument();
	     	writer.Close();
		}
		catch (Exception e)
		{
		}
	}
	
	public static void startElement(XmlWriter writer, String element)
	{
		try
		{
			writer.WriteStartElement(element);
		}
		catch (Exception e)
		{
		}
	}
	
	public static void endElement(XmlWriter writer, String element)
	{
		try
		{
			writer.WriteEndElement();
		}
		catch (Exception e)
		{
		}
	}
	
	
	public static void writeAttribute(XmlWriter writer,String attribute, String attributeValue)
	{
		// <Enemy2 EnemyBulletTyp="2" pos="-100" posType="UnRef-AT">
		try
		{
			writer.WriteStartAttribute(attribute);
			writer.WriteValue(attributeValue);
			writer.WriteEndAttribute();
		}
		catch (Exception e)
		{
		}
	}
	
	/// <summary>
	/// Returns null when the file cannot be opened or parsed, so callers must check the result
	/// before calling loadDoc or closeOpenDoc.
	/// </summary>
	public static  XDoc openDoc(String filename)
	{
		XDoc myDoc=new XDoc();
		myDoc.doc=new XDocument();
		try
		{
			myDoc.file=MACE.GameActivity.container.OpenFile(filename, FileMode.Open);
			if(myDoc.file!=null) {
				StreamReader reader=new StreamReader(myDoc.file);
				String content=reader.ReadToEnd();
				reader.Close();
				myDoc.doc=XDocument.Parse(content);
			} else {
				myDoc=null;
			}
		}
		catch (Exception e)
		{
			myDoc=null;
		}
		return myDoc;
	}
	
	public static  XNode loadDoc(XDoc doc)
	{
		// FirstNode is the root element only when no comment or processing instruction comes
		// before it, and the attribute readers cast it to XElement.
		return doc.doc.FirstNode;
	}
	
	public static  void closeOpenDoc(XDoc doc)
	{
		try
		{
			doc.doc=null;
			doc.file.Close();
		}
		catch (Exception e)
		{
		}
	}
	
	public static  String getAttribute(XNode c, String attribute)
	{
		// Throws when c is null or is not an XElement; the parse helpers catch this and return
		// their defaults.
		XElement ex=(XElement)c;
		XAttribute item=ex.Attribute(attribute);
		if(item!=null)	return item.Value;
		return "";
	}
	
	/// <summary>
	/// Returns 0 for a missing or empty attribute and for text that Convert.ToInt32 rejects, such
	/// as "12.5".
	/// </summary>
	public static  int parseIntegerOfNamedNodeMapItem(XNode attribs, String name)
	{
		try
		{
			String tmp=getAttribute(attribs,name);
			if(tmp.Length>0)
				return Convert.ToInt32(tmp);
		}
		catch (Exception e)
		{
	   }
		return 0;
	}
	
	public static  float parseFloatOfNamedNodeMapItem(XNode attribs, String name)
	{
		try
		{
			String tmp=getAttribute(attribs,name);
			if(tmp.Length>0)
				return Float.parseFloat(tmp);
		}
		catch (Exception e)
		{
	   }
		return 0.0f;
	}
	
	/// <summary>
	/// Convert.ToBoolean accepts only "true" or "false" in any letter case; any other text gives
	/// false.
	/// </summary>
	public static  Boolean parseBooleanOfNamedNodeMapItem(XNode attribs, String name)
	{
		try
		{
	    	String tmp=getAttribute(attribs,name);
			if(tmp.Length>0)
				return Convert.ToBoolean(tmp);
		}
		catch (Exception e)
		{
		}
	
		return false;		
	}
	
	public static  float parseFloatOfElementAttribute(XNode el, String attrib)
	{
		try
		{
			String tmp=getAttribute(el,attrib);
			if(tmp.Length>0)
				return Float.parseFloat(tmp);
		}
		catch (Exception e)
		{
	   }
		return 0.0f;
	}
	
	public static  int parseIntegerOfElementAttribute(XNode el, String attrib)
	{
		try
		{
			String tmp=getAttribute(el,attrib);
			if(tmp.Length>0)
				return Convert.ToInt32(tmp);
		}
		catch (Exception e)
		{
	   }
		return 0;
	}
	
	public static  int parseIntegerOfNodeAttribute(XNode el, String attrib)
	{
		try
		{
			String tmp=getAttribute(el,attrib);
			if(tmp.Length>0)
				return Convert.ToInt32(tmp);
		}
		catch (Exception e)
		{
	   }
		return 0;
	}
	
	public static Boolean parseBooleanOfElementAttribute(XNode el, String attrib)
	{
		try
		{
	    	String tmp=getAttribute(el,attrib);
			if(tmp.Length>0)
				return Convert.ToBoolean(tmp);
		}
		catch (Exception e)
		{
		}
	
		return false;		
	}
	
	public static  String parseStringOfNodeAttribute(XNode el, String attrib)
	{
		try
		{
			return getAttribute(el,attrib);
		}
		catch (Exception e)
		{
	   }
		return "";
	}
	
}
}
