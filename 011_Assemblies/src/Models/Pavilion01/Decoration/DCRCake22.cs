/*
 * Supplies the layout of a cake decorated in four groups: cream, decorations, free decorations and
 * a side piece. Each group pairs a list of draggable sender items with a list of receiver slots,
 * and each property read builds both anew. A sender names a palette icon through imageName and a
 * dragged image through draggingImage, which the constructor copies into draggingImageName. Cream,
 * side and decoration receivers draw the same name as the matching sender's dragged image. Free
 * slots show an arrow until UpdateFreeImage is called on that same ItemMap object.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Models.Pavilion01.Decoration
{
    public class DCRCake22 : AbstractDecoration
    {
        public enum Items
        {
            /// <summary>
            /// Cream1 to Cream3 take the same image branch in Item and ItemMap, and Deco1 to Deco3
            /// all fall to the default branch. Within a branch, only the index tells members apart.
            /// </summary>
            Cream1 = 0,
            Cream2 = 1,
            Cream3 = 2,
            Deco1 = 3,
            Deco2 = 4,
            Deco3 = 5,
            Free = 6,
            Side = 7
        }

        /// <summary>
        /// Cream palette has three senders 350 apart at x -675. Indexes 1 to 3 give icons
        /// "icn_cake22_deco_cream1" to "icn_cake22_deco_cream3".
        /// </summary>
        public List<AbstractSenderItem> topDecorationItems1
        {
            get
            {
                List<AbstractSenderItem> decorationItems = new List<AbstractSenderItem>();
                decorationItems.Add(new Item(new Vector2(-675f, 350f), Items.Cream1, 1));
                decorationItems.Add(new Item(new Vector2(-675f, 0f), Items.Cream2, 2));
                decorationItems.Add(new Item(new Vector2(-675f, -350f), Items.Cream3, 3));
                return decorationItems;
            }
        }

        /// <summary>
        /// Decoration palette at the same spots. Deco1 to Deco3 use the default name branch, e.g.
        /// Deco2 with index 2 gives "img_cake22_deco2" both as icon and as dragged image.
        /// </summary>
        public List<AbstractSenderItem> topDecorationItems2
        {
            get
            {
                List<AbstractSenderItem> decorationItems = new List<AbstractSenderItem>();
                decorationItems.Add(new Item(new Vector2(-675f, 350f), Items.Deco1, 1));
                decorationItems.Add(new Item(new Vector2(-675f, 0f), Items.Deco2, 2));
                decorationItems.Add(new Item(new Vector2(-675f, -350f), Items.Deco3, 3));
                return decorationItems;
            }
        }

        /// <summary>
        /// Free palette has nine senders in two columns at x -775 and -575, in rows 250 apart from
        /// y 500 down; the ninth stands alone at (-775, -500). Indexes 0 to 8 give icons
        /// "icn_free_deco00" to "icn_free_deco08".
        /// </summary>
        public List<AbstractSenderItem> topDecorationItems3
        {
            get
            {
                List<AbstractSenderItem> decorationItems = new List<AbstractSenderItem>();
                decorationItems.Add(new Item(new Vector2(-775f, 500f), Items.Free, 0));
                decorationItems.Add(new Item(new Vector2(-575f, 500f), Items.Free, 1));
                decorationItems.Add(new Item(new Vector2(-775f, 250f), Items.Free, 2));
                decorationItems.Add(new Item(new Vector2(-575f, 250f), Items.Free, 3));
                decorationItems.Add(new Item(new Vector2(-775f, 0f), Items.Free, 4));
                decorationItems.Add(new Item(new Vector2(-575f, 0f), Items.Free, 5));
                decorationItems.Add(new Item(new Vector2(-775f, -250f), Items.Free, 6));
                decorationItems.Add(new Item(new Vector2(-575f, -250f), Items.Free, 7));
                decorationItems.Add(new Item(new Vector2(-775f, -500f), Items.Free, 8));
                return decorationItems;
            }
        }

        /// <summary>
        /// Cream1 and Cream2 each get two slots with the same index, so each shows its image twice.
        /// Depths run from 1 to 17 and do not follow list order.
        /// </summary>
        public List<AbstractReceiverItem> topDecorationItemMap1
        {
            get
            {
                List<AbstractReceiverItem> decorationItemMap = new List<AbstractReceiverItem>();
                decorationItemMap.Add(new ItemMap(new Vector2(100f, -10f), Items.Cream1, 1, 15));
                decorationItemMap.Add(new ItemMap(new Vector2(-240f, 75f), Items.Cream2, 2, 2));
                decorationItemMap.Add(new ItemMap(new Vector2(-20f, 120f), Items.Cream3, 3, 11));
                decorationItemMap.Add(new ItemMap(new Vector2(-30f, -35f), Items.Cream1, 1, 17));
                decorationItemMap.Add(new ItemMap(new Vector2(-210f, 180f), Items.Cream2, 2, 1));
                return decorationItemMap;
            }
        }

        /// <summary>
        /// Deco slots use the same indexes as their senders, so each slot draws the image its
        /// sender drags.
        /// </summary>
        public List<AbstractReceiverItem> topDecorationItemMap2
        {
            get
            {
                List<AbstractReceiverItem> decorationItemMap = new List<AbstractReceiverItem>();
                decorationItemMap.Add(new ItemMap(new Vector2(-110f, 250f), Items.Deco1, 1, 10));
                decorationItemMap.Add(new ItemMap(new Vector2(0f, 350f), Items.Deco2, 2, 3));
                decorationItemMap.Add(new ItemMap(new Vector2(215f, 100f), Items.Deco3, 3, 13));
                return decorationItemMap;
            }
        }

        /// <summary>
        /// Every free slot has type Free and index -1, so the slots differ only by position and
        /// depth; the first two share depth 12.
        /// </summary>
        public List<AbstractReceiverItem> topDecorationItemMap3
        {
            get
            {
                List<AbstractReceiverItem> decorationItemMap = new List<AbstractReceiverItem>();
                decorationItemMap.Add(new ItemMap(new Vector2(0f, 90f), Items.Free, -1, 12));
                decorationItemMap.Add(new ItemMap(new Vector2(230f, 225f), Items.Free, -1, 12));
                decorationItemMap.Add(new ItemMap(new Vector2(-230f, 290f), Items.Free, -1, 1));
                return decorationItemMap;
            }
        }

        /// <summary>
        /// Side palette has one sender, with icon "icn_side_cake22" and dragged image "side".
        /// </summary>
        public List<AbstractSenderItem> sideDecorationItems
        {
            get
            {
                List<AbstractSenderItem> decorationItems = new List<AbstractSenderItem>();
                decorationItems.Add(new Item(new Vector2(-680f, 0f), Items.Side, 1));
                return decorationItems;
            }
        }

        /// <summary>
        /// One side slot at (0, -350). ItemMap.position exempts Side from the 185 shift, so this
        /// point is used as written.
        /// </summary>
        public List<AbstractReceiverItem> sideDecorationItemMap
        {
            get
            {
                List<AbstractReceiverItem> decorationItemMap = new List<AbstractReceiverItem>();
                decorationItemMap.Add(new ItemMap(new Vector2(0f, -350f), Items.Side, 1, 12));
                return decorationItemMap;
            }
        }
        
        public override AbstractItem sampleThumbnail
        {
            get { return new SampleThumbnail(); }
        }

        public override AbstractItem sponge
        {
            get { return new Sponge(); }
        }
        
        public class SampleThumbnail : AbstractItem 
        {
            public override int itemType
            {
                get { return 0; }
            }
            
            public override UnityEngine.Vector2 position
            {
                get { return new UnityEngine.Vector2(0f, 0f); }
            }
            
            public override string spriteSheetName
            {
                get { return "Pavilion01/Decoration/Cake22/Parts01"; }
            }
            
            public override string imageName
            {
                get { return "sample_cake22"; }
            }
        }

        public class Sponge : AbstractItem 
        {
            public override int itemType
            {
                get { return 0; }
            }
            
            public override UnityEngine.Vector2 position
            {
                get { return new UnityEngine.Vector2(0f, -155f); }
            }
            
            public override string spriteSheetName
            {
                get { return "Pavilion01/Decoration/Cake22/Parts01"; }
            }
            
            public override string imageName
            {
                get { return "cake22_body"; }
            }
        }

        public class Item : AbstractSenderItem
        {
            private UnityEngine.Vector2 _position;
            private Items               _itemType;
            private int                 _index;

            public Item (UnityEngine.Vector2 position, Items items, int index)
            {
                _position       = position;
                _itemType       = items;
                _index          = index;
                // draggingImage reads _itemType and _index, so this copy must come after both are
                // assigned. Done earlier, it would see the defaults Cream1 and 0 and store
                // "cake22_deco_cream0". The name is stored once and not recomputed.
                draggingImageName = draggingImage;
            }

            public override int itemType
            {
                get { return (int)_itemType; }
            }

            public override UnityEngine.Vector2 position
            {
                get { return _position; }
            }

            public override string spriteSheetName
            {
                get { return "Pavilion01/Decoration/Cake22/Parts01"; }
            }

            /// <summary>
            /// Palette icon name. Cream uses a one-digit index and Free a two-digit one, e.g. Free
            /// index 3 gives "icn_free_deco03". Deco1 to Deco3 fall through to the default return.
            /// </summary>
            public override string imageName
            {
                get
                {
                    switch(_itemType)
                    {
                        case Items.Cream1:
                        case Items.Cream2:
                        case Items.Cream3:
                            return "icn_cake22_deco_cream" + string.Format("{0:D1}", _index);
                        case Items.Free:
                            return "icn_free_deco" + string.Format("{0:D2}", _index);
                        case Items.Side:
                            return "icn_side_cake22";
                    }
                    return "img_cake22_deco" + string.Format("{0:D1}", _index);
                }
            }

            /// <summary>
            /// Name of the image shown while dragging. It follows the same branches as imageName
            /// without the "icn_" prefixes: Cream3 index 3 gives "cake22_deco_cream3", and Side
            /// gives "side". The default branch returns the same string as imageName.
            /// </summary>
            public string draggingImage
            {
                get
                {
                    switch(_itemType)
                    {
                        case Items.Cream1:
                        case Items.Cream2:
                        case Items.Cream3:
                            return "cake22_deco_cream" + string.Format("{0:D1}", _index);
                        case Items.Free:
                            return "free_deco" + string.Format("{0:D2}", _index);
                        case Items.Side:
                            return "side";
                    }
                    return "img_cake22_deco" + string.Format("{0:D1}", _index);
                }
            }
        }

        /// <summary>
        /// Drop slot. For cream, side and deco types, its imageName equals the sender's
        /// draggingImage for the same type and index.
        /// </summary>
        public class ItemMap : AbstractReceiverItem
        {
            private UnityEngine.Vector2 _position;
            private Items               _itemType;
            private int _index;
            private int _depth;
            /// <summary>
            /// False on construction and set only by UpdateFreeImage; nothing here clears it. The
            /// list getters build new ItemMap objects, so the flag lives only on the instance it
            /// was set on.
            /// </summary>
            private bool isSetForFree;

            public ItemMap(UnityEngine.Vector2 position, Items items, int index, int depth)
            {
                _position       = position;
                _itemType       = items;
                _index          = index;
                _depth          = depth;
            }

            public override int depth
            {
                get { return _depth; }
            }

            public override int index
            {
                get { return _index; }
            }

            public override int itemType
            {
                get { return (int)_itemType; }
            }

            /// <summary>
            /// Non-Side slots are lowered by 185, e.g. the Deco2 slot at (0, 350) becomes (0, 165);
            /// Side slots keep their position.
            /// </summary>
            public override UnityEngine.Vector2 position
            {
                get { return (_itemType == Items.Side) ? _position : new Vector2(_position.x, _position.y - 185f); }
            }

            public override string spriteSheetName
            {
                get { return "Pavilion01/Decoration/Cake22/Parts01"; }
            }

            public override string imageName
            {
                get
                {
                    switch(_itemType)
                    {
                        case Items.Cream1:
                        case Items.Cream2:
                        case Items.Cream3:
                            return "cake22_deco_cream" + string.Format("{0:D1}", _index);
                        case Items.Free:
                            // A Free slot shows "arrow" until UpdateFreeImage has been called on
                            // this instance. After that, it shows a "free_deco" name built from
                            // the slot's own index.
                            return isSetForFree ? "free_deco" + string.Format("{0:D2}", _index) : "arrow";
                        case Items.Side:
                            return "side";
                    }
                    return "img_cake22_deco" + string.Format("{0:D1}", _index);
                }
            }

            public void UpdateFreeImage()
            {
                isSetForFree = true;
            }
        }
    }
}
