/*
 * Describes a second cake layout as data for one sprite sheet: sender lists of pieces at x near
 * -675, receiver lists of spots with index and draw depth, and a sponge and a thumbnail. Cream is
 * the only type with several numbered images. Its ten receivers carry indexes 0 to 9, which pick
 * cream00 to cream09, while its single sender always draws cream00. Other names come from the
 * lowercased enum member name, with Side and Deco5 spelled differently for senders. Every receiver
 * except Side is drawn 185 units lower, the same y the sponge uses.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Models.Pavilion01.Decoration
{
    public class DCRCake20 : AbstractDecoration
    {
        /// <summary>
        /// Cream is 0, and both imageName getters test for it by int value rather than by name.
        /// </summary>
        public enum Items
        {
            Cream = 0,
            Fruit00 = 1,
            Deco1 = 2,
            Deco2 = 3,
            Deco3 = 4,
            Deco4 = 5,
            Deco5 = 6,
            Side = 7,
        }

        /// <summary>
        /// Two senders stacked at y 200 and -200. Fruit00 draws cake20_fruit00.
        /// </summary>
        public List<AbstractSenderItem> topDecorationItems1 => new List<AbstractSenderItem>()
        {
            new Item(new Vector2(-675, 200), Items.Cream),
            new Item(new Vector2(-675, -200), Items.Fruit00),
        };

        /// <summary>
        /// Five senders in one column. Deco5 is the only one whose sender image gets the _item
        /// suffix.
        /// </summary>
        public List<AbstractSenderItem> topDecorationItems2 => new List<AbstractSenderItem>()
        {
            new Item(new Vector2(-675, 450), Items.Deco1),
            new Item(new Vector2(-675, 200), Items.Deco2),
            new Item(new Vector2(-675, -50), Items.Deco3),
            new Item(new Vector2(-675, -250), Items.Deco4),
            new Item(new Vector2(-675, -450), Items.Deco5),
        };

        /// <summary>
        /// A single side sender whose image, cake20_itemside, is a fixed string rather than the
        /// enum name.
        /// </summary>
        public List<AbstractSenderItem> sideDecorationItems => new List<AbstractSenderItem>()
        {
            new Item(new Vector2(-680, 0), Items.Side),
        };

        /// <summary>
        /// Each Cream receiver index from 0 to 9 picks its own image. For example, index 7 at (120,
        /// 285) draws cake20_cream07 at (120, 100) with depth 2. All five Fruit00 receivers share
        /// index 99, which the image name ignores, so each draws cake20_fruit00.
        /// </summary>
        public List<AbstractReceiverItem> topDecorationItemMap1 => new List<AbstractReceiverItem>()
        {
            new ItemMap(new Vector2(50, -15), Items.Cream, 0, 23),
            new ItemMap(new Vector2(-120, 0), Items.Cream, 1, 20),
            new ItemMap(new Vector2(-240, 85), Items.Cream, 2, 8),
            new ItemMap(new Vector2(-235, 185), Items.Cream, 3, 5),
            new ItemMap(new Vector2(-160, 255), Items.Cream, 4, 4),
            new ItemMap(new Vector2(-20, 305), Items.Cream, 5, 1),
            new ItemMap(new Vector2(120, 285), Items.Cream, 6, 2),
            new ItemMap(new Vector2(260, 205), Items.Cream, 7, 3),
            new ItemMap(new Vector2(280, 105), Items.Cream, 8, 10),
            new ItemMap(new Vector2(200, 45), Items.Cream, 9, 21),
            new ItemMap(new Vector2(20, 185), Items.Fruit00, 99, 17),
            new ItemMap(new Vector2(65, 240), Items.Fruit00, 99, 11),
            new ItemMap(new Vector2(110, 280), Items.Fruit00, 99, 16),
            new ItemMap(new Vector2(120, 140), Items.Fruit00, 99, 18),
            new ItemMap(new Vector2(180, 200), Items.Fruit00, 99, 15),
        };

        /// <summary>
        /// These indexes do not enter the image names, so the Deco5 receiver draws cake20_deco5
        /// while its sender draws cake20_deco5_item.
        /// </summary>
        public List<AbstractReceiverItem> topDecorationItemMap2 => new List<AbstractReceiverItem>()
        {
            new ItemMap(new Vector2(-100, 135), Items.Deco1, 99, 18),
            new ItemMap(new Vector2(-120, 200), Items.Deco2, 8, 6),
            new ItemMap(new Vector2(200, 370), Items.Deco3, 7, 7),
            new ItemMap(new Vector2(100, 105), Items.Deco4, 9, 22),
            new ItemMap(new Vector2(10, 155), Items.Deco5, 10, 50),
        };

        /// <summary>
        /// The only receiver drawn at its stored position, (0, -65), because Side skips the shift.
        /// It draws cake20_side.
        /// </summary>
        public List<AbstractReceiverItem> sideDecorationItemMap => new List<AbstractReceiverItem>()
        {
            new ItemMap(new Vector2(0, -65), Items.Side, 1, 22),
        };

        public override AbstractItem sampleThumbnail => new SampleThumbnail();

        /// <summary>
        /// Built new on each read. Its y of -185 equals the offset ItemMap subtracts.
        /// </summary>
        public override AbstractItem sponge => new Sponge();

        public class SampleThumbnail : AbstractItem
        {
            public override int itemType => 0;
            public override Vector2 position => new Vector2(0, 0);

            public override string spriteSheetName => "Pavilion01/Decoration/Cake20/Parts01";
            public override string imageName => "sample_cake20";
        }

        public class Sponge : AbstractItem
        {
            public override int itemType => 0;
            public override Vector2 position => new Vector2(0, -185);

            public override string spriteSheetName => "Pavilion01/Decoration/Cake20/Parts01";

            public override string imageName => "img_round_cake20";
        }

        /// <summary>
        /// Sender piece with no index, so its image depends only on the type.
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

            public override int itemType => (int) this._itemType;

            public override Vector2 position => _position;

            public override string spriteSheetName => "Pavilion01/Decoration/Cake20/Parts01";

            public override string imageName
            {
                get
                {
                    // Only Cream casts to 0, and it always gets cream00.
                    if ((int) this._itemType == 0)
                    {
                        return "cake20_cream00";
                    }

                    if (_itemType == Items.Side)
                    {
                        return "cake20_" + "itemside";
                    }

                    if (_itemType == Items.Deco5)
                    {
                        return "cake20_" + _itemType.ToString().ToLower() + "_item";
                    }

                    // Enum ToString yields the member name, which is then lowercased: Deco2 gives
                    // cake20_deco2 and Fruit00 gives cake20_fruit00.
                    return "cake20_" + _itemType.ToString().ToLower();
                }
            }
        }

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

            public override int depth => _depth;

            public override int index => _index;

            public override int itemType => (int) this._itemType;

            public override Vector2 position
            {
                get
                {
                    // Side keeps its stored position, and every other type is drawn 185 units
                    // lower; for example, Deco3 at (200, 370) appears at (200, 185).
                    if (_itemType == Items.Side)
                    {
                        return _position;
                    }

                    return new Vector2(_position.x, _position.y - 185);
                }
            }

            public override string spriteSheetName => "Pavilion01/Decoration/Cake20/Parts01";

            public override string imageName
            {
                get
                {
                    if ((int) this._itemType == 0)
                    {
                        // D2 pads the index to at least two digits, so index 0 gives
                        // cake20_cream00 and index 9 gives cake20_cream09.
                        return "cake20_" + _itemType.ToString().ToLower() + $"{_index:D2}";
                    }

                    // The index is left out here, so Side becomes cake20_side and Deco5 becomes
                    // cake20_deco5.
                    return "cake20_" + _itemType.ToString().ToLower();
                }
            }
        }
    }
}
