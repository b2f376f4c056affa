/*
 * Lays out a cake whose senders and slots are named from their Items member rather than from a
 * number. Item takes no index. Both Item and ItemMap build most image names by lowercasing the
 * enum member name, so renaming a member changes which sprite is loaded. ItemMap still stores an
 * index and depth for the caller, and lowers every non-Side slot by 185, the offset at which the
 * Sponge is drawn. Every list property returns new objects on each read.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Models.Pavilion01.Decoration
{
    public class DCRCake23 : AbstractDecoration
    {
        public enum Items
        {
            /// <summary>
            /// Member names are part of sprite names: "cake23_" plus the lowercased name, e.g.
            /// Item3 gives "cake23_item3". Cream1 appears only as a slot, with no sender in these
            /// lists.
            /// </summary>
            Cream0  = 0,
            Cream1  = 1,
            Item0   = 2,
            Item1   = 3,
            Item2   = 4,
            Item3   = 5,
            Item4   = 6,
            Side    = 7
        }

        /// <summary>
        /// First palette: the Cream0 sender at y 300 and the Item0 sender at y -200, both at x
        /// -675.
        /// </summary>
        public List<AbstractSenderItem> topDecorationItems1
        {
            get
            {
                List<AbstractSenderItem> decorationItems = new List<AbstractSenderItem>();
                decorationItems.Add(new Item(new Vector2(-675f, 300f), Items.Cream0));
                decorationItems.Add(new Item(new Vector2(-675f, -200f), Items.Item0));
                return decorationItems;
            }
        }

        /// <summary>
        /// Second palette: Item1 to Item4 at x -675, spaced 260 apart from y 390 down.
        /// </summary>
        public List<AbstractSenderItem> topDecorationItems2
        {
            get
            {
                List<AbstractSenderItem> decorationItems = new List<AbstractSenderItem>();
                decorationItems.Add(new Item(new Vector2(-675f, 390f), Items.Item1));
                decorationItems.Add(new Item(new Vector2(-675f, 130f), Items.Item2));
                decorationItems.Add(new Item(new Vector2(-675f, -130f), Items.Item3));
                decorationItems.Add(new Item(new Vector2(-675f, -390f), Items.Item4));
                return decorationItems;
            }
        }

        /// <summary>
        /// Single side sender, drawn with the fixed name "cake23_itemside".
        /// </summary>
        public List<AbstractSenderItem> sideDecorationItems
        {
            get
            {
                List<AbstractSenderItem> decorationItems = new List<AbstractSenderItem>();
                decorationItems.Add(new Item(new Vector2(-680f, 0f), Items.Side));
                return decorationItems;
            }
        }

        /// <summary>
        /// Together with topDecorationItemMap2, these depths cover 15 to 25, each used once. The
        /// Cream1 slot carries index 99, and five Item0 slots share index 5. Index does not affect
        /// the image, so all five draw "cake23_item0".
        /// </summary>
        public List<AbstractReceiverItem> topDecorationItemMap1
        {
            get
            {
                List<AbstractReceiverItem> decorationItemMap = new List<AbstractReceiverItem>();
                decorationItemMap.Add(new ItemMap(new Vector2(33f, 45f), Items.Cream0, 0, 25));
                decorationItemMap.Add(new ItemMap(new Vector2(3f, 183f), Items.Cream1, 99, 15));
                decorationItemMap.Add(new ItemMap(new Vector2(-136f, 137f), Items.Item0, 5, 19));
                decorationItemMap.Add(new ItemMap(new Vector2(10f, 144f), Items.Item0, 5, 20));
                decorationItemMap.Add(new ItemMap(new Vector2(156f, 141f), Items.Item0, 5, 21));
                decorationItemMap.Add(new ItemMap(new Vector2(-64f, 62f), Items.Item0, 5, 22));
                decorationItemMap.Add(new ItemMap(new Vector2(82f, 64f), Items.Item0, 5, 23));
                return decorationItemMap;
            }
        }

        /// <summary>
        /// Each of Item1 to Item4 has exactly one slot here, so each sender has one place to go.
        /// </summary>
        public List<AbstractReceiverItem> topDecorationItemMap2
        {
            get
            {
                List<AbstractReceiverItem> decorationItemMap = new List<AbstractReceiverItem>();
                decorationItemMap.Add(new ItemMap(new Vector2(18f, 369f), Items.Item1, 2, 16));
                decorationItemMap.Add(new ItemMap(new Vector2(-68f, 230f), Items.Item2, 3, 17));
                decorationItemMap.Add(new ItemMap(new Vector2(110f, 264f), Items.Item3, 4, 18));
                decorationItemMap.Add(new ItemMap(new Vector2(-231f, 124f), Items.Item4, 6, 24));
                return decorationItemMap;
            }
        }

        /// <summary>
        /// One side slot at (0, -65), used without the shift; its depth 22 equals that of one Item0
        /// slot.
        /// </summary>
        public List<AbstractReceiverItem> sideDecorationItemMap
        {
            get
            {
                List<AbstractReceiverItem> decorationItemMap = new List<AbstractReceiverItem>();
                decorationItemMap.Add(new ItemMap(new Vector2(0f, -65f), Items.Side, 1, 22));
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
                get { return "Pavilion01/Decoration/Cake23/Parts01"; }
            }
            
            public override string imageName
            {
                get { return "sample_cake23"; }
            }
        }

        /// <summary>
        /// Base layer "cream_base" drawn at y -185, the same offset ItemMap subtracts from top
        /// slots.
        /// </summary>
        public class Sponge : AbstractItem 
        {
            public override int itemType
            {
                get { return 0; }
            }
            
            public override UnityEngine.Vector2 position
            {
                get { return new UnityEngine.Vector2(0f, -185f); }
            }
            
            public override string spriteSheetName
            {
                get { return "Pavilion01/Decoration/Cake23/Parts01"; }
            }
            
            public override string imageName
            {
                get { return "cream_base"; }
            }
        }

        public class Item : AbstractSenderItem
        {
            private UnityEngine.Vector2 _position;
            private Items               _itemType;

            public Item (UnityEngine.Vector2 position, Items items)
            {
                _position       = position;
                _itemType       = items;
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
                get { return "Pavilion01/Decoration/Cake23/Parts01"; }
            }

            /// <summary>
            /// Side and Cream0 have fixed icon names; every other type uses the lowercased member
            /// name, e.g. Item1 gives "cake23_item1". So Item0 icons match their slots' sprite,
            /// while the Cream0 icon differs from its slot's "cake23_cream0".
            /// </summary>
            public override string imageName
            {
                get { return (_itemType == Items.Side) ? "cake23_itemside" : _itemType == Items.Cream0 ? "icon_cake23_cream0" : "cake23_" + _itemType.ToString().ToLower(); }
            }
        }

        /// <summary>
        /// Drop slot. Its index and depth are only exposed to the caller and play no part in
        /// position or image.
        /// </summary>
        public class ItemMap : AbstractReceiverItem
        {
            private UnityEngine.Vector2 _position;
            private Items               _itemType;
            private int _index;
            private int _depth;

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

            public override UnityEngine.Vector2 position
            {
                // Non-Side slots are lowered by 185, e.g. Cream0 at (33, 45) becomes (33, -140);
                // the Side slot keeps (0, -65).
                get { return (_itemType == Items.Side) ? _position : new Vector2(_position.x, _position.y - 185f); }
            }

            public override string spriteSheetName
            {
                get { return "Pavilion01/Decoration/Cake23/Parts01"; }
            }

            public override string imageName
            {
                // No special cases here, so a Side slot draws "cake23_side" rather than the
                // sender's "cake23_itemside".
                get { return "cake23_" + _itemType.ToString().ToLower(); }
            }
        }
    }
}
