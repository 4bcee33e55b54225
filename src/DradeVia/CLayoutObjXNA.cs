using System;
using System.Globalization;
using System.IO;
using System.Xml.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MACE;

namespace DradeVia
{
    /// <summary>
    /// One node of a layout tree read from an XML file under Content. The object load is called on
    /// is the root; every XML element, the document element included, becomes one node below it.
    /// Attributes of an element (all optional): name, x, y (absolute layout coordinates), image
    /// (texture content name), text (drawn with font1), visible ("false" starts hidden), alpha.
    /// </summary>
    public class CLayoutObjXNA
    {
        protected CLayoutObjXNA childobj;
        protected CLayoutObjXNA nextobj;

        /// <summary>
        /// Own position; the screen position is pos plus the offsets.
        /// </summary>
        public Vector2 pos;
        public float XOffset;
        public float YOffset;
        public bool visible = true;
        public float alpha = 1.0f;
        public Texture2D image;
        /// <summary>
        /// Width of the text as drawn with font1, or the image width for a node without text.
        /// </summary>
        public float Width;

        private string name;
        private string text;
        private CLayOutObjListener listener;

        GameActivity mainGame;

        public CLayoutObjXNA(GameActivity mGame)
        {
            mainGame = mGame;
        }

        protected void setListener(CLayOutObjListener l)
        {
            listener = l;
        }

        /// <summary>
        /// Reads Content/file and builds its nodes under this one. x and y are the initial offsets of
        /// every node; speedX and speedY are speed factors that only offset calls not ignoring the
        /// speed would apply, and there are none. With a listener, every node comes from
        /// getNewInstance, then gets onLoadElement, and onInitElement once its own XML children are
        /// built.
        /// </summary>
        public void load(string file, float x, float y, float speedX, float speedY)
        {
            XDocument doc;
            string path = (mainGame.Content.RootDirectory + "/" + file).Replace('\\', '/');
            using (Stream stream = TitleContainer.OpenStream(path))
                doc = XDocument.Load(stream);

            XOffset = x;
            YOffset = y;
            loadElement(doc.Root, this);
        }

        private void loadElement(XElement el, CLayoutObjXNA parent)
        {
            CLayoutObjXNA node;
            if (listener != null)
                node = listener.getNewInstance(mainGame);
            else
                node = new CLayoutObjXNA(mainGame);

            node.name = MiscHelper.parseStringOfNodeAttribute(el, "name");

            string s = MiscHelper.parseStringOfNodeAttribute(el, "x");
            if (s.Length > 0)
                node.pos.X = float.Parse(s, CultureInfo.InvariantCulture);
            s = MiscHelper.parseStringOfNodeAttribute(el, "y");
            if (s.Length > 0)
                node.pos.Y = float.Parse(s, CultureInfo.InvariantCulture);

            s = MiscHelper.parseStringOfNodeAttribute(el, "image");
            if (s.Length > 0)
            {
                node.image = mainGame.Content.Load<Texture2D>(s);
                node.Width = node.image.Width;
            }
            s = MiscHelper.parseStringOfNodeAttribute(el, "text");
            if (s.Length > 0)
                node.setText(s);

            s = MiscHelper.parseStringOfNodeAttribute(el, "visible");
            if (s.Length > 0)
                node.visible = Convert.ToBoolean(s);
            s = MiscHelper.parseStringOfNodeAttribute(el, "alpha");
            if (s.Length > 0)
                node.alpha = float.Parse(s, CultureInfo.InvariantCulture);

            // addObject gives the node the parent's offsets.
            parent.addObject(node);

            if (listener != null)
                listener.onLoadElement(el.Name.LocalName, node, el);

            foreach (XElement child in el.Elements())
                loadElement(child, node);

            // After the XML children, so a child added here comes after them and is drawn on top.
            if (listener != null)
                listener.onInitElement(node);
        }

        /// <summary>
        /// Depth-first search of this node and its descendants (not its siblings); exact match.
        /// </summary>
        public CLayoutObjXNA getObjByName(string objName)
        {
            if (name == objName)
                return this;

            for (CLayoutObjXNA c = childobj; c != null; c = c.nextobj)
            {
                CLayoutObjXNA obj = c.getObjByName(objName);
                if (obj != null)
                    return obj;
            }
            return null;
        }

        public void setText(string s)
        {
            text = s;
            Width = mainGame.font1.MeasureString(s).X;
        }

        /// <summary>
        /// Sets alpha on this node and its whole subtree.
        /// </summary>
        public void setAlpha(float a)
        {
            alpha = a;
            for (CLayoutObjXNA c = childobj; c != null; c = c.nextobj)
                c.setAlpha(a);
        }

        /// <summary>
        /// True when the point lies in the image at pos plus offsets, edges included. Visibility is
        /// not checked, so a hidden button still answers for its group.
        /// </summary>
        public bool pointInObj(float x, float y)
        {
            if (image == null)
                return false;

            float left = pos.X + XOffset;
            float top = pos.Y + YOffset;
            return x >= left && x <= left + image.Width && y >= top && y <= top + image.Height;
        }

        /// <summary>
        /// Draws this node, then its children in order, into the batch the caller has begun. A hidden
        /// node skips its subtree. The colour is tint * alpha of each node.
        /// </summary>
        public void drawAll(Color tint)
        {
            if (!visible)
                return;

            // The listener may end and restart the batch, so the batch is fetched for every node.
            Color color = tint * alpha;
            Vector2 drawPos = new Vector2(pos.X + XOffset, pos.Y + YOffset);
            if (image != null)
                mainGame.spriteBatch.Draw(image, drawPos, color);
            if (text != null)
                mainGame.spriteBatch.DrawString(mainGame.font1, text, drawPos, color);

            if (listener != null)
                listener.onDrawElement(this, tint);

            for (CLayoutObjXNA c = childobj; c != null; c = c.nextobj)
                c.drawAll(tint);
        }

        /// <summary>
        /// Nothing here moves: all scrolling goes through the offset calls.
        /// </summary>
        public void update(float seconds)
        {
        }

        public void setXOffsetIgnoreSpeedAll(CLayoutObjXNA obj, float x)
        {
            obj.XOffset = x;
            for (CLayoutObjXNA c = obj.childobj; c != null; c = c.nextobj)
                setXOffsetIgnoreSpeedAll(c, x);
        }

        public void addOffsetIgnoreSpeedAll(CLayoutObjXNA obj, float x, float y)
        {
            obj.XOffset += x;
            obj.YOffset += y;
            for (CLayoutObjXNA c = obj.childobj; c != null; c = c.nextobj)
                addOffsetIgnoreSpeedAll(c, x, y);
        }

        /// <summary>
        /// Appends child as the last child of this node, with this node's current offsets.
        /// </summary>
        public void addObject(CLayoutObjXNA child)
        {
            child.XOffset = XOffset;
            child.YOffset = YOffset;

            if (childobj == null)
            {
                childobj = child;
                return;
            }
            CLayoutObjXNA last = childobj;
            while (last.nextobj != null)
                last = last.nextobj;
            last.nextobj = child;
        }

        /// <summary>
        /// Calls the listener's dispose for every node of obj's tree. Textures stay loaded, since
        /// they belong to the shared ContentManager.
        /// </summary>
        public void disposeAll(CLayoutObjXNA obj)
        {
            if (obj.listener != null)
                obj.listener.dispose(obj);
            for (CLayoutObjXNA c = obj.childobj; c != null; c = c.nextobj)
                disposeAll(c);
        }
    }
}
