/*
 * Describes one cake decoration layout as data: Unity positions, Items values, index numbers and
 * draw depths that pick sprites from one sprite sheet. Sender lists hold pieces at x -575 and
 * -775. Receiver lists hold spots on the cake, each with a depth. Each sender and its receiver
 * share the same Items value and index, so both build the same image name. Every list property
 * builds new objects on each read, so changes to a returned list or item are not kept.
 */
namespace Models.Pavilion01.Decoration
{
    using System.Collections.Generic;

    using UnityEngine;

    public class DCRCake19 : AbstractDecoration
    {
        /// <summary>
        /// Values run 1 to 14 with no zero. Item1–Item8 map to petite image names and Deco1–Deco6
        /// to the matching _deco names, and both nested item classes cast these values to int for
        /// itemType.
        /// </summary>
        public enum Items
        {
            Item1 = 1,
            Item2 = 2,
            Item3 = 3,
            Item4 = 4,
            Item5 = 5,
            Item6 = 6,
            Item7 = 7,
            Item8 = 8,
            Deco1 = 9,
            Deco2 = 10,
            Deco3 = 11,
            Deco4 = 12,
            Deco5 = 13,
            Deco6 = 14,
        }

        /// <summary>
        /// Eight senders in two columns of four, at y 400, 130, -130 and -400. The index becomes
        /// part of the image name and matches the index of the receiver of the same type; Item8
        /// carries index 9, so its sprite name ends in petite09.
        /// </summary>
        public List<AbstractSenderItem> topDecorationItems => new List<AbstractSenderItem>()
        {
            new Item(new Vector2(-575, 400), Items.Item1, 1),
            new Item(new Vector2(-575, 130), Items.Item2, 2),
            new Item(new Vector2(-575, -130), Items.Item3, 3),
            new Item(new Vector2(-575, -400), Items.Item4, 4),
            new Item(new Vector2(-775, 400), Items.Item5, 5),
            new Item(new Vector2(-775, 130), Items.Item6, 6),
            new Item(new Vector2(-775, -130), Items.Item7, 7),
            new Item(new Vector2(-775, -400), Items.Item8, 9),
        };

        /// <summary>
        /// Six senders in two columns of three, at y 300, 0 and -300. Their indexes 2, 4, 6, 7, 8
        /// and 9 give names such as img_cake19_petite02_deco.
        /// </summary>
        public List<AbstractSenderItem> topDecorationItems2 => new List<AbstractSenderItem>()
        {
            new Item(new Vector2(-575, 300), Items.Deco1, 2),
            new Item(new Vector2(-575, 0), Items.Deco2, 4),
            new Item(new Vector2(-575, -300), Items.Deco3, 6),
            new Item(new Vector2(-775, 300), Items.Deco4, 7),
            new Item(new Vector2(-775, 0), Items.Deco5, 8),
            new Item(new Vector2(-775, -300), Items.Deco6, 9),
        };

        /// <summary>
        /// The last argument is the draw depth. Item1–Item4 are placed exactly here, while
        /// Item5–Item8 are read 185 lower, so Item5's (0, 100) ends up at (0, -85).
        /// </summary>
        public List<AbstractReceiverItem> topDecorationItemMap => new List<AbstractReceiverItem>()
        {
            new ItemMap(new Vector2(-310, 80), Items.Item1, 1, 9),
            new ItemMap(new Vector2(0, 90), Items.Item2, 2, 8),
            new ItemMap(new Vector2(320, 80), Items.Item3, 3, 7),
            new ItemMap(new Vector2(-340, -90), Items.Item4, 4, 19),
            new ItemMap(new Vector2(0, 100), Items.Item5, 5, 18),
            new ItemMap(new Vector2(340, 100), Items.Item6, 6, 17),
            new ItemMap(new Vector2(-350, -150), Items.Item7, 7, 24),
            new ItemMap(new Vector2(350, -150), Items.Item8, 9, 22),
        };

        /// <summary>
        /// Each entry has the same index as its sender in topDecorationItems2. Every Deco type gets
        /// the 185 downward shift, so Deco1 at (0, 400) is placed at (0, 215).
        /// </summary>
        public List<AbstractReceiverItem> topDecorationItemMap2 => new List<AbstractReceiverItem>()
        {
            new ItemMap(new Vector2(0, 400), Items.Deco1, 2, 28),
            new ItemMap(new Vector2(-320, 210), Items.Deco2, 4, 39),
            new ItemMap(new Vector2(350, 230), Items.Deco3, 6, 37),
            new ItemMap(new Vector2(-350, -60), Items.Deco4, 7, 44),
            new ItemMap(new Vector2(0, 50), Items.Deco5, 8, 43),
            new ItemMap(new Vector2(350, -80), Items.Deco6, 9, 42),
        };

        /// <summary>
        /// A single Item1 receiver with index 8 and depth 23. Being Item1, it keeps (0, -300)
        /// unshifted and draws img_cake19_petite08.
        /// </summary>
        public ItemMap defaultItem => new ItemMap(new Vector2(0, -300), Items.Item1, 8, 23);

        public override AbstractItem sampleThumbnail => new SampleThumbnail();

        /// <summary>
        /// Four sponge layers, each with its own index and depth. For example, index 3 at (0, -250)
        /// with depth 50 shows img_cake19_box_shikiri3.
        /// </summary>
        public List<AbstractItem> spongeList => new List<AbstractItem>()
        {
            new Sponge(1, new Vector2(0, -100), 20),
            new Sponge(2, new Vector2(0, -400), 60),
            new Sponge(3, new Vector2(0, -250), 50),
            new Sponge(4, new Vector2(0, -50), 30),
        };

        /// <summary>
        /// Index 1 at the origin with depth 10, so it shows the same image as the first entry of
        /// spongeList but at a different place and depth.
        /// </summary>
        public override AbstractItem sponge => new Sponge(1, new Vector2(0, 0), 10);

        public class SampleThumbnail : AbstractItem
        {
            public override int itemType => 0;
            public override Vector2 position => new Vector2(0, 0);

            public override string spriteSheetName => "Pavilion01/Decoration/Cake19/Parts01";
            public override string imageName => "sample_cake19";
        }

        public class Sponge : AbstractItem
        {
            private Vector2 _position;
            public int depth;
            /// <summary>
            /// The constructor always overwrites this default, and it is the only constructor here.
            /// </summary>
            public int index = 1;

            public Sponge(int index, Vector2 position, int depth)
            {
                this.index = index;
                this._position = position;
                this.depth = depth;
            }

            public override int itemType => 0;
            public override Vector2 position => _position;

            public override string spriteSheetName => "Pavilion01/Decoration/Cake19/Parts01";

            /// <summary>
            /// Plain concatenation with no padding: index 4 gives img_cake19_box_shikiri4.
            /// </summary>
            public override string imageName => "img_cake19_box_shikiri" + index;
        }

        /// <summary>
        /// Sender piece that holds a fixed position, its Items value and the index that numbers its
        /// sprite.
        /// </summary>
        public class Item : AbstractSenderItem
        {
            private Vector2 _position;
            private Items _itemType;
            private int index;

            public Item(Vector2 position, Items items, int index)
            {
                _position = position;
                _itemType = items;
                this.index = index;
            }

            public override int itemType => (int) this._itemType;

            public override Vector2 position => _position;

            public override string spriteSheetName => "Pavilion01/Decoration/Cake19/Parts01";

            /// <summary>
            /// The index is appended after a literal 0, so index 9 gives petite09. An int cast to
            /// Items outside the declared values falls through to an empty name.
            /// </summary>
            public override string imageName => _itemType switch
            {
                Items.Item1 or
                Items.Item2 or
                Items.Item3 or
                Items.Item4 or
                Items.Item5 or
                Items.Item6 or
                Items.Item7 or
                Items.Item8 => "img_cake19_petite0" + index,
                Items.Deco1 or
                Items.Deco2 or
                Items.Deco3 or
                Items.Deco4 or
                Items.Deco5 or
                Items.Deco6 => "img_cake19_petite0" + index + "_deco",
                _ => string.Empty
            };
        }

        /// <summary>
        /// Receiver spot that adds index and depth to the same naming scheme as Item.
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

            public override int depth => _depth;

            public override int index => _index;

            public override int itemType => (int) this._itemType;

            public override Vector2 position
            {
                get
                {
                    // Only Item1–Item4 come back at the stored spot. Every other type, including
                    // all Deco values, is moved 185 units down on each read, while _position
                    // itself is left unchanged.
                    if (_itemType == Items.Item1 ||
                        _itemType == Items.Item2 ||
                        _itemType == Items.Item3 ||
                        _itemType == Items.Item4)
                    {
                        return _position;
                    }

                    return new Vector2(_position.x, _position.y - 185);
                }
            }

            public override string spriteSheetName => "Pavilion01/Decoration/Cake19/Parts01";

            /// <summary>
            /// Reads the index property, which returns _index, so the name matches the sender with
            /// the same index; for example, Deco6 with index 9 gives img_cake19_petite09_deco.
            /// </summary>
            public override string imageName => _itemType switch
            {
                Items.Item1 or
                Items.Item2 or
                Items.Item3 or
                Items.Item4 or
                Items.Item5 or
                Items.Item6 or
                Items.Item7 or
                Items.Item8 => "img_cake19_petite0" + index,
                Items.Deco1 or
                Items.Deco2 or
                Items.Deco3 or
                Items.Deco4 or
                Items.Deco5 or
                Items.Deco6 => "img_cake19_petite0" + index + "_deco",
                _ => string.Empty
            };
        }
    }
}
