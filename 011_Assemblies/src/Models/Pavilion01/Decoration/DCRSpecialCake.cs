/*
 * Describes the special cake's decoration screen as data: the decoration kinds, the fixed
 * thumbnail and sponge images, the palette items a user can pick, and the slots on the cake that
 * accept them. Picked items are Item objects (AbstractSenderItem) and target slots are ItemMap
 * objects (AbstractReceiverItem). Both turn an Items value into an int item type, a position and a
 * sprite sheet plus image name. Every list property builds a new list on each read, so callers get
 * fresh objects and changes to one list never reach another read. The static helpers on ItemMap
 * work from an int item type alone and repeat the naming rules of the instance properties.
 */
using System.Collections.Generic;
using UnityEngine;
using Models.Pavilion01.Collections;
using Models.Pavilion01.Enumerates;

namespace Models.Pavilion01.Decoration
{
    public class DCRSpecialCake : AbstractDecoration
    {
        /// <summary>
        /// Values are cast to and from int for itemType, so inserting or reordering members shifts
        /// every number after it.
        /// </summary>
        public enum Items
        {
            /// <summary>
            /// Nothing yields an empty image name in ItemMap and is the type of the thumbnail, the
            /// sponge and the plate and side slots.
            /// </summary>
            Nothing,
            /// <summary>
            /// Blank is the starting type of every top slot; unlike Nothing it still yields a name,
            /// "decoration_item_blank".
            /// </summary>
            Blank,

            // Top
            CreamOrange,
            CreamGreen,
            CreamYellow,
            CreamWhite,
            CreamBrown,
            CreamPink,
            CreamPurple,

            Orange,
            Strawberry,
            Kiwi,
            Blueberry,
            Mango,
            Apple,
            Muscat,
            Meron,
            Rasberry,
            Banana,

            Plate1,
            Plate2,
            Plate3,
            Plate4,

            // Side
            Side1,
            Side2,
            Side3,
            Side4,
        }

        /// <summary>
        /// Fixed thumbnail at (703, 0); it reads its image from the cake08 sheet, not the special
        /// cake sheet.
        /// </summary>
        public class SampleThumbnail : AbstractItem
        {
            public override int itemType {
                get { return (int) Items.Nothing; }
            }

            public override Vector2 position {
                get { return new Vector2(703, 0); }
            }

            public override string spriteSheetName {
                get { return ImageNames.p01.decoration.cake08.parts01; }
            }

            public override string imageName {
                get { return "sample_thumbnail"; }
            }
        }

        /// <summary>
        /// Fixed base cake image, drawn at (0, -225) from the special cake sheet.
        /// </summary>
        public class Sponge : AbstractItem
        {
            public override int itemType {
                get { return (int) Items.Nothing; }
            }

            public override Vector2 position {
                get { return new Vector2(0, -225); }
            }

            public override string spriteSheetName {
                get { return ImageNames.p01.decoration.specialCake.parts01; }
            }

            public override string imageName {
                get { return "white_heart_cake"; }
            }
        }

        /// <summary>
        /// Palette entry with a caller-given position and kind; all entries share the special cake
        /// sheet.
        /// </summary>
        public class Item : AbstractSenderItem
        {
            private Vector2 _position;
            private Items _itemType;

            public Item(Vector2 position, Items items)
            {
                _position = position;
                _itemType = items;
            }

            public override int itemType {
                get { return (int) _itemType; }
            }

            public override Vector2 position {
                get { return _position; }
            }

            public override string spriteSheetName { 
                get { return ImageNames.p01.decoration.specialCake.parts01; }
            }

            /// <summary>
            /// The enum name is lowercased and prefixed, e.g. Items.CreamOrange gives
            /// "decoration_item_creamorange" and Items.Side1 gives "decoration_item_side1".
            /// </summary>
            public override string imageName {
                get { return "decoration_item_" + _itemType.ToString().ToLower(); }
            }
        }

        /// <summary>
        /// Target slot on the cake; index and depth are stored as given and returned unchanged.
        /// </summary>
        public class ItemMap : AbstractReceiverItem
        {
            private Vector2 _position;
            private Items _itemType;
            private int _index;
            private int _depth;

            public ItemMap(Vector2 position, Items items, int index, int depth)
            {
                _position = position;
                _itemType = items;
                _index = index;
                _depth = depth;
            }

            public override int depth {
                get { return _depth; }
            }

            public override int index {
                get { return _index; }
            }

            public override int itemType {
                get { return (int) _itemType; }
            }

            /// <summary>
            /// Every slot is drawn 185 units lower than its stored position, e.g. (133, 363) is
            /// reported as (133, 178).
            /// </summary>
            public override Vector2 position {
                get { return new Vector2(_position.x, _position.y - 185); }
            }

            public override string spriteSheetName {
                get { return ImageNames.p01.decoration.specialCake.parts01; }
            }

            /// <summary>
            /// Side kinds drop the "item_" part, so Side2 gives "decoration_side2" while Kiwi gives
            /// "decoration_item_kiwi"; Nothing returns an empty string at once.
            /// </summary>
            public override string imageName
            {
                get
                {
                    string name = string.Empty;
                    if (_itemType == Items.Nothing) return name;

                    switch (_itemType)
                    {
                        case Items.Side1:
                        case Items.Side2:
                        case Items.Side3:
                        case Items.Side4:
                            name = "decoration_" + _itemType.ToString().ToLower();
                            break;
                        default:
                            name = "decoration_item_" + _itemType.ToString().ToLower();
                            break;
                    }

                    return name;
                }
            }

            /// <summary>
            /// Only the four side kinds have their own offsets; any other value, including
            /// out-of-range ints, falls to Vector2.zero. Side3, for example, gives (0, -245).
            /// </summary>
            public static Vector2 PositionByItems(int itemType)
            {
                switch ((Items)itemType)
                {
                    case Items.Side1: return new Vector2(0, -255);
                    case Items.Side2: return new Vector2(0, -235);
                    case Items.Side3: return new Vector2(0, -245);
                    case Items.Side4: return new Vector2(0, -265);
                    default: return Vector2.zero;
                }
            }

            /// <summary>
            /// Ignores itemType and always returns the special cake sheet, matching every instance
            /// property here.
            /// </summary>
            public static string spriteSheetNameByItems(int itemType)
            {
                return ImageNames.p01.decoration.specialCake.parts01;
            }

            /// <summary>
            /// Same rules as the imageName property, but for a raw int; a value outside the enum
            /// passes the Nothing test and reaches the default branch, where ToString() gives its
            /// digits.
            /// </summary>
            public static string ImageNameByItems (int itemType)
            {
                Items type = (Items)itemType;
                string name = string.Empty;
                if (type == Items.Nothing) return name;

                switch (type)
                {
                    case Items.Side1:
                    case Items.Side2:
                    case Items.Side3:
                    case Items.Side4:
                        name = "decoration_" + type.ToString().ToLower();
                        break;
                    default:
                        name = "decoration_item_" + type.ToString().ToLower();
                        break;
                }

                return name;
            }
        }

        /// <summary>
        /// Seven cream colours, then ten fruits, laid out in two columns at x = -770 and x = -595
        /// with rows 130 units apart from y = 525 down to y = -515.
        /// </summary>
        public List<AbstractSenderItem> topDecorationItems
        {
            get
            {
                var item = new List<AbstractSenderItem>();

                // PasteList1
                item.Add(new Item(new Vector2(-770,  525), Items.CreamOrange));
                item.Add(new Item(new Vector2(-595,  525), Items.CreamGreen));
                item.Add(new Item(new Vector2(-770,  395), Items.CreamYellow));
                item.Add(new Item(new Vector2(-595,  395), Items.CreamWhite));
                item.Add(new Item(new Vector2(-770,  265), Items.CreamBrown));
                item.Add(new Item(new Vector2(-595,  265), Items.CreamPink));
                item.Add(new Item(new Vector2(-770,  135), Items.CreamPurple));

                // Fruits1
                item.Add(new Item(new Vector2(-595,  135), Items.Orange));
                item.Add(new Item(new Vector2(-770,    5), Items.Strawberry));
                item.Add(new Item(new Vector2(-595,    5), Items.Kiwi));
                item.Add(new Item(new Vector2(-770, -125), Items.Blueberry));
                item.Add(new Item(new Vector2(-595, -125), Items.Mango));
                item.Add(new Item(new Vector2(-770, -255), Items.Apple));
                item.Add(new Item(new Vector2(-595, -255), Items.Muscat));
                item.Add(new Item(new Vector2(-770, -385), Items.Meron));
                item.Add(new Item(new Vector2(-595, -385), Items.Rasberry));
                item.Add(new Item(new Vector2(-770, -515), Items.Banana));

                return item;
            }
        }

        /// <summary>
        /// Four plates in one column at x = -670, 300 units apart.
        /// </summary>
        public List<AbstractSenderItem> topPlateDecorationItems
        {
            get
            {
                var item = new List<AbstractSenderItem>();
                item.Add(new Item(new Vector2(-670, 450), Items.Plate1));
                item.Add(new Item(new Vector2(-670, 150), Items.Plate2));
                item.Add(new Item(new Vector2(-670, -150), Items.Plate3));
                item.Add(new Item(new Vector2(-670, -450), Items.Plate4));

                return item;
            }
        }

        /// <summary>
        /// Same column and spacing as the plates, so the plate and side palettes occupy the same
        /// screen spots.
        /// </summary>
        public List<AbstractSenderItem> sideDecorationItems
        {
            get
            {
                var item = new List<AbstractSenderItem>();
                item.Add(new Item(new Vector2(-670, 450), Items.Side1));
                item.Add(new Item(new Vector2(-670, 150), Items.Side2));
                item.Add(new Item(new Vector2(-670, -150), Items.Side3));
                item.Add(new Item(new Vector2(-670, -450), Items.Side4));

                return item;
            }
        }

        /// <summary>
        /// Twenty-four Blank slots, mostly in pairs mirrored about x = 0, plus three on the centre
        /// line; all use index 1 and depths 1 to 25.
        /// </summary>
        public List<AbstractReceiverItem> topDecorationItemMap
        {
            get
            {
                var item = new List<AbstractReceiverItem>();

                item.Add(new ItemMap(new Vector2(133, 363), Items.Blank, 1, 1));
                item.Add(new ItemMap(new Vector2(-133, 363), Items.Blank, 1, 2));
                item.Add(new ItemMap(new Vector2(260, 340), Items.Blank, 1, 3));
                item.Add(new ItemMap(new Vector2(-260, 340), Items.Blank, 1, 4));

                item.Add(new ItemMap(new Vector2(80, 294), Items.Blank, 1, 5));
                item.Add(new ItemMap(new Vector2(-80, 294), Items.Blank, 1, 6));
                item.Add(new ItemMap(new Vector2(217, 287), Items.Blank, 1, 7));
                item.Add(new ItemMap(new Vector2(-217, 287), Items.Blank, 1, 8));

                item.Add(new ItemMap(new Vector2(357, 272), Items.Blank, 1, 9));
                item.Add(new ItemMap(new Vector2(-357, 272), Items.Blank, 1, 10));

                // Depth 11 is skipped here because the plate slot uses it.
                item.Add(new ItemMap(new Vector2(209, 203), Items.Blank, 1, 12));
                item.Add(new ItemMap(new Vector2(-209, 203), Items.Blank, 1, 13));
                item.Add(new ItemMap(new Vector2(333, 173), Items.Blank, 1, 14));
                item.Add(new ItemMap(new Vector2(-333, 173), Items.Blank, 1, 15));

                item.Add(new ItemMap(new Vector2(116, 127), Items.Blank, 1, 16));
                item.Add(new ItemMap(new Vector2(-116, 127), Items.Blank, 1, 17));
                item.Add(new ItemMap(new Vector2(266, 104), Items.Blank, 1, 18));
                item.Add(new ItemMap(new Vector2(-266, 104), Items.Blank, 1, 19));

                item.Add(new ItemMap(new Vector2(0, 66), Items.Blank, 1, 20));
                item.Add(new ItemMap(new Vector2(182, 51), Items.Blank, 1, 21));
                item.Add(new ItemMap(new Vector2(-182, 51), Items.Blank, 1, 22));

                item.Add(new ItemMap(new Vector2(106, -17), Items.Blank, 1, 23));
                item.Add(new ItemMap(new Vector2(-106, -17), Items.Blank, 1, 24));

                item.Add(new ItemMap(new Vector2(0, -78), Items.Blank, 1, 25));

                return item;
            }
        }

        /// <summary>
        /// A single slot with depth 11, which falls among the top slot depths 1 to 25.
        /// </summary>
        public List<AbstractReceiverItem> topPlateDecorationItemMap
        {
            get
            {
                var item = new List<AbstractReceiverItem>();

                item.Add(new ItemMap(new Vector2(0, 205), Items.Nothing, 1, 11));

                return item;
            }
        }

        /// <summary>
        /// A single slot with depth 26, one above the highest top slot depth.
        /// </summary>
        public List<AbstractReceiverItem> sideDecorationItemMap
        {
            get
            {
                var item = new List<AbstractReceiverItem>();

                item.Add(new ItemMap(new Vector2(0, -80), Items.Nothing, 1, 26));

                return item;
            }
        }

        /// <summary>
        /// Each read returns a new SampleThumbnail, as sponge does with Sponge.
        /// </summary>
        public override AbstractItem sampleThumbnail {
            get { return new SampleThumbnail(); }
        }

        public override AbstractItem sponge {
            get { return new Sponge(); }
        }
    }
}
