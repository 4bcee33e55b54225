using System.Xml.Linq;

using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

using MACE;

namespace DradeVia
{
    /**
     * an alement was defined in the xml layout
     * e.g.
     *   <Element attr1="1">
     *        ...Nodes...
     *   </Element>
     */
    public interface CLayOutObjListener
    {
        /// <summary>
        /// Creates the object for a layout element. onLoadElement then fills it from its XML node.
        /// </summary>
        CLayoutObjXNA getNewInstance(GameActivity mGame);
        void onLoadElement(string TagName, CLayoutObjXNA node, XNode root);
        void dispose(CLayoutObjXNA node);
        /// <summary>
        /// Draw hook for each element, with the scene colour passed in for fading.
        /// </summary>
        void onDrawElement(CLayoutObjXNA node, Color defaultSceneColor);
        void onInitElement(CLayoutObjXNA node);
    }
}
