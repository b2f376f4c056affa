/*
 * Describes decoration data for one cake: draggable sender items lined up at x = -680, receiver
 * targets that give each drop spot a position, index and depth, and the sponge and sample
 * thumbnail images, all from one sprite sheet. Top and side decorations are split into separate
 * sender and receiver lists. Every getter builds new lists and objects on each read, so changes a
 * caller makes to them are not kept. Receiver positions are stored relative to the sponge and
 * shifted down 185 units on read, the sponge's own y, except for the sash.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Models.Pavilion01.Decoration {
    
    public class DCRCake08 : AbstractDecoration {

        /// <summary>
        /// Values start at 1, so the itemType 0 returned by SampleThumbnail and Sponge matches no
        /// member.
        /// </summary>
        public enum Items {
            Cream = 1,
            Strawberry,
            Blueberry,
            Paper,
            Sash
        }

        public List<AbstractSenderItem> topDecorationItems {
            get {
                // Four top senders stacked down the left edge; only the blueberry one names a
                // separate dragging image, and it matches the image every blueberry target uses
                // because all six share index 1.
                return new List<AbstractSenderItem> {
                    new Item(new Vector2(-680f, 400f), Items.Cream),
                    new Item(new Vector2(-680f, 150f), Items.Strawberry),
                    new Item(new Vector2(-680f, -150f), Items.Blueberry,
                        "Pavilion01/Decoration/Cake08/Parts01",
                        "decoration_blueberry_1"),
                    new Item(new Vector2(-680f, -400f), Items.Paper)
                };
            }
        }

        /// <summary>
        /// The sash is the only side sender, placed at the vertical centre of the left edge.
        /// </summary>
        public List<AbstractSenderItem> sideDecorationItems {
            get {
                return new List<AbstractSenderItem> {
                    new Item(new Vector2(-680f, 0f), Items.Sash)
                };
            }
        }

        public List<AbstractReceiverItem> topDecorationItemMap {
            get {
                // Cream targets carry indices 1 to 14 and strawberries 1 to 7, each giving its own
                // image; the paper and the six blueberries all use index 1. Depths here range from
                // 1 to 28, and the side sash takes 29.
                return new List<AbstractReceiverItem> {
                    new ItemMap(new Vector2(208f, 59f), Items.Cream, 1, 25),
                    new ItemMap(new Vector2(124f, 8f), Items.Cream, 2, 26),
                    new ItemMap(new Vector2(29f, -20f), Items.Cream, 3, 27),
                    new ItemMap(new Vector2(-86f, -6f), Items.Cream, 4, 28),
                    new ItemMap(new Vector2(-185f, 32f), Items.Cream, 5, 15),
                    new ItemMap(new Vector2(-243f, 92f), Items.Cream, 6, 12),
                    new ItemMap(new Vector2(-247f, 156f), Items.Cream, 7, 8),
                    new ItemMap(new Vector2(-212f, 227f), Items.Cream, 8, 6),
                    new ItemMap(new Vector2(-144f, 282f), Items.Cream, 9, 3),
                    new ItemMap(new Vector2(-32f, 306f), Items.Cream, 10, 1),
                    new ItemMap(new Vector2(80f, 282f), Items.Cream, 11, 2),
                    new ItemMap(new Vector2(174f, 244f), Items.Cream, 12, 5),
                    new ItemMap(new Vector2(227f, 189f), Items.Cream, 13, 5),
                    new ItemMap(new Vector2(253f, 140f), Items.Cream, 14, 11),

                    new ItemMap(new Vector2(0f, 217f), Items.Strawberry, 1, 17),
                    new ItemMap(new Vector2(68f, 269f), Items.Strawberry, 2, 14),
                    new ItemMap(new Vector2(149f, 175f), Items.Strawberry, 3, 18),
                    new ItemMap(new Vector2(70f, 101f), Items.Strawberry, 4, 22),
                    new ItemMap(new Vector2(-70f, 101f), Items.Strawberry, 5, 21),
                    new ItemMap(new Vector2(-148f, 175f), Items.Strawberry, 6, 16),
                    new ItemMap(new Vector2(-65f, 269f), Items.Strawberry, 7, 13),

                    new ItemMap(new Vector2(269f, 156f), Items.Paper, 1, 20),

                    new ItemMap(new Vector2(0f, 295f), Items.Blueberry, 1, 4),
                    new ItemMap(new Vector2(-162f, 234f), Items.Blueberry, 1, 9),
                    new ItemMap(new Vector2(164f, 234f), Items.Blueberry, 1, 10),
                    new ItemMap(new Vector2(-170f, 114f), Items.Blueberry, 1, 19),
                    new ItemMap(new Vector2(173f, 114f), Items.Blueberry, 1, 23),
                    new ItemMap(new Vector2(0f, 47f), Items.Blueberry, 1, 24)
                };
            }
        }

        public List<AbstractReceiverItem> sideDecorationItemMap {
            get {
                // The sash target is already at the sponge's y of -185; ItemMap.position leaves
                // Sash unshifted, so it stays there.
                return new List<AbstractReceiverItem> {
                    new ItemMap(new Vector2(0, -185f), Items.Sash, 1, 29)
                };
            }
        }

        /// <summary>
        /// Both getters return a new object each time; neither type takes arguments, so every
        /// instance is identical.
        /// </summary>
        public override AbstractItem sampleThumbnail {
            get {
                return new SampleThumbnail();
            }
        }

        public override AbstractItem sponge {
            get {
                return new Sponge();
            }
        }

        public class SampleThumbnail : AbstractItem {
            public override int itemType {
                get { return 0; }
            }

            public override Vector2 position {
                get {
                    return new Vector2(0f, 0f);
                }
            }

            public override string spriteSheetName {
                get {
                    return "Pavilion01/Decoration/Cake08/Parts01";
                }
            }

            public override string imageName {
                get {
                    return "sample_thumbnail";
                }
            }
        }

        /// <summary>
        /// Its y of -185 is the offset ItemMap.position subtracts, so non-sash targets line up over
        /// this sponge image.
        /// </summary>
        public class Sponge : AbstractItem {
            public override int itemType {
                get { return 0; }
            }

            public override Vector2 position {
                get {
                    return new Vector2(0f, -185f);
                }
            }

            public override string spriteSheetName {
                get {
                    return "Pavilion01/Decoration/Cake08/Parts01";
                }
            }

            public override string imageName {
                get {
                    return "white_round_cake";
                }
            }
        }

        /// <summary>
        /// A sender item; the two-argument constructor leaves draggingImageAtlas and
        /// draggingImageName null.
        /// </summary>
        public class Item : AbstractSenderItem {
            private Vector2 _position;

            private Items _itemType;

            public Item (Vector2 position, Items items) {
                _position = position;
                _itemType = items;
            }

            /// <summary>
            /// Used only for the blueberry sender in this class.
            /// </summary>
            public Item (Vector2 position, Items items, string draggingImageAtlas, string draggingImageName) {
                _position = position;
                _itemType = items;
                this.draggingImageAtlas = draggingImageAtlas;
                this.draggingImageName = draggingImageName;
            }

            /// <summary>
            /// Returns the enum's numeric value, 1 for Cream through 5 for Sash.
            /// </summary>
            public override int itemType {
                get { return (int)_itemType ; }
            }

            public override Vector2 position {
                get {
                    return _position;
                }
            }

            public override string spriteSheetName {
                get {
                    return "Pavilion01/Decoration/Cake08/Parts01";
                }
            }

            /// <summary>
            /// Lowercases the enum name, so Strawberry gives decoration_item_strawberry.
            /// </summary>
            public override string imageName {
                get {
                    return "decoration_item_" + _itemType.ToString().ToLower();
                }
            }
        }

        public class ItemMap : AbstractReceiverItem {
            private Vector2 _position;

            private Items _itemType;

            private int _index;

            private int _depth;

            public ItemMap (Vector2 position, Items items, int index, int depth) {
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
                get { return (int)_itemType; }
            }

            /// <summary>
            /// Example: the first cream target stored at (208, 59) is returned as (208, -126); the
            /// sash at (0, -185) comes back unchanged, matching the sponge position.
            /// </summary>
            public override Vector2 position {
                get {
                    return _itemType != Items.Sash ?
                        new Vector2(_position.x, _position.y - 185f) : _position;
                }
            }

            public override string spriteSheetName {
                get {
                    return "Pavilion01/Decoration/Cake08/Parts01";
                }
            }

            /// <summary>
            /// Cream with index 3 gives decoration_cream_3; every blueberry target gives
            /// decoration_blueberry_1.
            /// </summary>
            public override string imageName {
                get {
                    return "decoration_" +
                        _itemType.ToString().ToLower() + "_" +
                        _index.ToString();
                }
            }
        }
    }
}
