/*
 * A level layout node loaded from XML that records enemy hotspots and hook ids. A shared listener
 * handles each element: "hotspot" tags are matched to a hotspot type by name, turned into a
 * CHotspot with item flags, and added to one static list. "canvas" tags set the node's hookId.
 * During init, each hooked node gets a drawable child that renders through the game loop's
 * drawLayout. getNewInstance stores the game in a static field that the other listener methods
 * rely on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using DradeVia;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Input;
using System.Xml.Linq;

namespace MACE
{
    public class CLevelLayoutObj : CLayoutObjXNA
    {
        private int Id = -1;
        public int hookId = -1;
        /// <summary>
        /// Static, so hotspots from every loaded node go into one list.
        /// </summary>
        public static List<CHotspot> hotspots = new List<CHotspot>();
        public CLevelLayoutObj(GameActivity mGame) : base(mGame)
        {
            // All nodes share one listener instance.
            setListener(listener);
        }
         
        /// <summary>
        /// Checks this node, then searches its children's subtree only, without looking at this
        /// node's siblings.
        /// </summary>
        public CLevelLayoutObj getObjById(int id)
        {
            if (Id == id)
                return this;
            if (childobj != null)
                return ((CLevelLayoutObj)childobj).getObjByIdAll(id);
            return null;
        }

        /// <summary>
        /// Depth-first search in the order self, children, then the next siblings; it returns the
        /// first match or null.
        /// </summary>
        private CLevelLayoutObj getObjByIdAll(int id)
        {
            if (Id == id)
                return this;
            if (childobj != null)
            {
                      CLevelLayoutObj obj = ((CLevelLayoutObj)childobj).getObjByIdAll(id);
                      if (obj != null) return obj;
            }
            if (nextobj != null)
                return ((CLevelLayoutObj)nextobj).getObjByIdAll(id);

            return null;
        }


        private static CLayOutObjListener listener = new listenerClass();
        private class listenerClass : CLayOutObjListener
        {
            public void onLoadElement(string TagName, CLayoutObjXNA inNode, XNode xmlNode)
            {
                CLevelLayoutObj obj = (CLevelLayoutObj)inNode;
                XElement node = (XElement)xmlNode;

                // This tag test is case-sensitive, while the canvas test below ignores case.
                if (string.Compare(node.Name + "","hotspot") == 0)
                {
                    string type = MiscHelper.parseStringOfNodeAttribute(node, "type");

                    foreach (CHotspotType hotSpotType in maceGame.gameLoop.hotSpotTypes)
                    {
                        // The first type whose name matches, ignoring case, is used; an unknown
                        // type adds no hotspot.
                        if (string.Compare(type,hotSpotType.hotSpotName,StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            CHotspot hotSpot = new CHotspot(hotSpotType, obj);

                            String strItems = MiscHelper.parseStringOfNodeAttribute(node, "items");
                            // Each flag is a substring test, so "bomb,health" sets itemBomb and
                            // itemHealth and gives dropItem 2.
                            if (strItems.Length > 0)
                            {
                                hotSpot.item1Up = strItems.Contains("1up");
                                if (hotSpot.item1Up) hotSpot.dropItem++;
                                hotSpot.itemBomb = strItems.Contains("bomb");
                                if (hotSpot.itemBomb) hotSpot.dropItem++;
                                hotSpot.itemCompanion = strItems.Contains("companion");
                                if (hotSpot.itemCompanion) hotSpot.dropItem++;
                                hotSpot.itemGun = strItems.Contains("gun");
                                if (hotSpot.itemGun) hotSpot.dropItem++;
                                hotSpot.itemHealth = strItems.Contains("health");
                                if (hotSpot.itemHealth) hotSpot.dropItem++;
                                hotSpot.itemLaser = strItems.Contains("laser");
                                if (hotSpot.itemLaser) hotSpot.dropItem++;
                                hotSpot.itemMagma = strItems.Contains("magma");
                                if (hotSpot.itemMagma) hotSpot.dropItem++;
                                hotSpot.itemPlasma = strItems.Contains("plasma");
                                if (hotSpot.itemPlasma) hotSpot.dropItem++;
                                hotSpot.itemRocket = strItems.Contains("rocket");
                                if (hotSpot.itemRocket) hotSpot.dropItem++;
                                hotSpot.itemShield = strItems.Contains("shield");
                                if (hotSpot.itemShield) hotSpot.dropItem++;
                                hotSpot.itemSonic = strItems.Contains("sonic");
                                if (hotSpot.itemSonic) hotSpot.dropItem++;
                            }

                            hotspots.Add(hotSpot);
                            break;
                        }
                    }
                }
                else if (string.Compare(node.Name + "", "canvas", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    String hook = MiscHelper.parseStringOfNodeAttribute(node, "hook");
                    // Without a hook attribute, hookId stays at -1 and no drawable child is added
                    // in init.
                    if (hook.Length > 0)
                    {
                        obj.hookId = Integer.parseInt(hook);
                    }
                }

            }

            public void onInitElement(CLayoutObjXNA inNode)
            {
                            
                CLevelLayoutObj obj = (CLevelLayoutObj)inNode;
              
                // doNotInit is set on the added child so that it does not add a child of its own.
                if (!obj.doNotInit && obj.hookId != -1)
                {
                    CLevelLayoutObj child = new CLevelLayoutObj(maceGame);
                    // Only these generated children are drawable, so drawLayout runs once per
                    // hooked node, through its child.
                    child.drawable = true;
                    child.hookId = obj.hookId;
                    child.doNotInit = true;

                    inNode.addObject(child);
                }

            }

            public void dispose(CLayoutObjXNA inode)
            {
                CLevelLayoutObj obj = (CLevelLayoutObj)inode;
               
            }

            /// <summary>
            /// Stores the game in the static maceGame that onLoadElement, onInitElement and
            /// onDrawElement read.
            /// </summary>
            public CLayoutObjXNA getNewInstance(GameActivity mGame)
            {
                maceGame = mGame;
                return new CLevelLayoutObj(mGame);
            }

            public void onDrawElement(CLayoutObjXNA inode, Color defaultSceneColor)
            {
                if (((CLevelLayoutObj)inode).drawable)
                    maceGame.gameLoop.drawLayout((CLevelLayoutObj)inode, defaultSceneColor);  
            }
        }
        private bool doNotInit;
        private bool drawable;
        private static GameActivity maceGame;
    }
}
