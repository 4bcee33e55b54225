/*
 * Pairs a parsed XDocument with its source stream, as filled by MiscHelper.openDoc and released by
 * closeOpenDoc.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Content;
using System.IO;
using System.Xml.Linq;

namespace DradeVia
{
	public class XDoc
	{
		public Stream file;
		public XDocument doc;
	}
}
