/*
 * Supplies the layout data for one cake: a sponge, a sample thumbnail, and draggable sender items
 * paired with receiver slots on the cake top. Each list property builds new Item or ItemMap
 * objects on every read, so nothing set on them persists between reads. Senders and receivers
 * share an Items value and the Parts01 sprite sheet. Image names are the "cake21_deco_" prefix
 * plus a two-digit index. Receiver positions are lowered by 185, the same amount the Sponge sits
 * below the origin.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Models.Pavilion01.Decoration
{
    public class DCRCake21 : AbstractDecoration
    {
        /// <summary>
        /// 0:全て / 1:クリーム / 2:フルーツ
        /// </summary>
        public enum Items
        {
            /// <summary>
            /// Values start at 1, so the itemType 0 returned by SampleThumbnail and Sponge matches
            /// no member here. Side is checked in ItemMap.position, but no list in this class
            /// builds a Side item.
            /// </summary>
            Cream       = 1,
            Fruit00     = 2,
            CreamBack   = 3,
            Deco1       = 4,
            Deco2       = 5,
            Deco3       = 6,
            Deco4       = 7,
            Deco5       = 8,
            Side        = 9
        }

        /// <summary>
        /// First palette has three senders stacked at x -675, 350 apart. The third argument is the
        /// image index, so Fruit00 with 2 draws "cake21_deco_02", the same image as the five
        /// Fruit00 receiver slots.
        /// </summary>
        public List<AbstractSenderItem> topDecorationItems1
        {
            get
            {
                List< AbstractSenderItem > decorationItems = new List<AbstractSenderItem>();
                decorationItems.Add(new Item(new Vector2(-675f, 350f ),  Items.Fruit00   , 2));
                decorationItems.Add(new Item(new Vector2(-675f, 0f   ), Items.Cream, 0));
                decorationItems.Add(new Item(new Vector2(-675f, -350f), Items.CreamBack, 9));
                return decorationItems;
            }
        }

        /// <summary>
        /// Second palette holds Deco1 to Deco5 with indexes 4 to 8. These are the indexes their
        /// receivers in topDecorationItemMap2 use, so each sender and its slot draw the same image;
        /// for example, Deco3 gives "cake21_deco_06".
        /// </summary>
        public List<AbstractSenderItem> topDecorationItems2
        {
            get
            {
                List<AbstractSenderItem> decorationItems = new List<AbstractSenderItem>();
                decorationItems.Add(new Item(new Vector2(-675f, 450f ), Items.Deco1, 4));
                decorationItems.Add(new Item(new Vector2(-675f, 200f ), Items.Deco2, 5));
                decorationItems.Add(new Item(new Vector2(-675f, -50f ), Items.Deco3, 6));
                decorationItems.Add(new Item(new Vector2(-675f, -250f), Items.Deco4, 7));
                decorationItems.Add(new Item(new Vector2(-675f, -450f), Items.Deco5, 8));
                return decorationItems;
            }
        }

        /// <summary>
        /// Receiver slots for the first palette; the last argument is depth. Across this list and
        /// topDecorationItemMap2, the depths cover 1 to 13, each used once. ItemMap names images
        /// from its index alone, so the CreamBack slot with index 3 draws "cake21_deco_03" while
        /// its sender draws "cake21_deco_09". The two Cream slots draw 01 and 00.
        /// </summary>
        public List<AbstractReceiverItem> topDecorationItemMap1
        {
            get
            {
                List<AbstractReceiverItem> decorationItemMap = new List<AbstractReceiverItem>();
                decorationItemMap.Add(new ItemMap(new Vector2(   0f, 350f),  Items.CreamBack,   3, 1 ));
                decorationItemMap.Add(new ItemMap(new Vector2( 135f, 250f),  Items.Cream,     1, 12));
                decorationItemMap.Add(new ItemMap(new Vector2(-110f, 240f),  Items.Cream,     0, 13));
                // These five Fruit00 slots all share index 2, so one sender type can fill several
                // spots, each showing the same image.
                decorationItemMap.Add(new ItemMap(new Vector2(-165f, 350f),  Items.Fruit00,   2 , 5));
                decorationItemMap.Add(new ItemMap(new Vector2(165f, 350f),   Items.Fruit00,   2 , 6));
                decorationItemMap.Add(new ItemMap(new Vector2(-90f, 300f),   Items.Fruit00,   2 , 9));
                decorationItemMap.Add(new ItemMap(new Vector2( 90f, 300f),   Items.Fruit00,   2 , 10));
                decorationItemMap.Add(new ItemMap(new Vector2(0f, 260f ),    Items.Fruit00,   2 , 11));
                return decorationItemMap;
            }
        }

        public List<AbstractReceiverItem> topDecorationItemMap2
        {
            get
            {
                List<AbstractReceiverItem> decorationItemMap = new List<AbstractReceiverItem>();
                decorationItemMap.Add(new ItemMap(new Vector2(  0f, 400f), Items.Deco1, 4, 2));
                decorationItemMap.Add(new ItemMap(new Vector2(-60f, 375f), Items.Deco2, 5, 3));
                decorationItemMap.Add(new ItemMap(new Vector2( 60f, 375f), Items.Deco3, 6, 4));
                decorationItemMap.Add(new ItemMap(new Vector2(-160f, 335f), Items.Deco4, 7, 7));
                decorationItemMap.Add(new ItemMap(new Vector2( 185f, 365f), Items.Deco5, 8, 8));
                return decorationItemMap;
            }
        }
        
        /// <summary>
        /// Both overrides return a new object on every read.
        /// </summary>
        public override AbstractItem sampleThumbnail
        {
            get { return new SampleThumbnail(); }
        }

        public override AbstractItem sponge
        {
            get { return new Sponge(); }
        }
        
        /// <summary>
        /// Thumbnail drawn at the origin with itemType 0, a value outside Items.
        /// </summary>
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
                get { return "Pavilion01/Decoration/Cake21/Parts01"; }
            }
            
            public override string imageName
            {
                get { return "sample_cake21"; }
            }
        }

        /// <summary>
        /// The cake body; its y of -185 equals the offset that ItemMap.position subtracts from
        /// non-Side slots.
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
                get { return "Pavilion01/Decoration/Cake21/Parts01"; }
            }
            
            public override string imageName
            {
                get { return "img_round_cake21"; }
            }
        }

        /// <summary>
        /// Palette item the player drags. itemType is the Items value cast to int, and index is
        /// used only to build the image name.
        /// </summary>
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
                get { return "Pavilion01/Decoration/Cake21/Parts01"; }
            }

            /// <summary>
            /// Cream and CreamBack get fixed names whatever index was passed. Other types are
            /// padded to two digits, e.g. index 4 gives "cake21_deco_04". With the indexes used
            /// here, Cream 0 and CreamBack 9 yield the same names the padded form would.
            /// </summary>
            public override string imageName
            {
                get { return (_itemType == Items.Cream) ? "cake21_deco_00" :
                             (_itemType == Items.CreamBack) ? "cake21_deco_09" : "cake21_deco_" + string.Format("{0:D2}", _index); }
            }
        }

        /// <summary>
        /// Drop slot on the cake. Unlike Item, it exposes index and depth to the caller, and its
        /// image name has no Cream or CreamBack special case.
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
                // Side slots keep their raw position; every other type is lowered by 185, e.g.
                // (135, 250) becomes (135, 65).
                get { return (_itemType == Items.Side) ? _position : new Vector2(_position.x, _position.y - 185f); }
            }

            public override string spriteSheetName
            {
                get { return "Pavilion01/Decoration/Cake21/Parts01"; }
            }

            public override string imageName
            {
                get { return "cake21_deco_" + string.Format("{0:D2}", _index); }
            }
        }
    }
}
