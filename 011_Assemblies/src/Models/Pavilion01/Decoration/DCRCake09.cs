/*
 * Describes decoration data for a brown cake in the same form as the other cake class: sender
 * items at x = -680, receiver targets with position, index and depth, and a sponge and sample
 * thumbnail from one sprite sheet. Top decorations come in two groups, cream and then chocolate
 * with sugar, each with its own sender and receiver list, plus one side sash. Each getter builds
 * fresh lists and objects on every read. Non-sash target positions are shifted down 185 on read to
 * sit over the sponge.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Models.Pavilion01.Decoration {

    public class DCRCake09 : AbstractDecoration {
        /// <summary>
        /// Values start at 0 here, so CreamBrown's itemType is 0, the same number SampleThumbnail
        /// and Sponge return.
        /// </summary>
        public enum Items {
            CreamBrown = 0,
            Chocolate,
            Sugar,
            Sash
        }

        /// <summary>
        /// A single cream sender at the vertical centre of the left edge feeds all thirteen cream
        /// targets.
        /// </summary>
        public List<AbstractSenderItem> topCreamDecorationItems {
            get {
                return new List<AbstractSenderItem> {
                    new Item(new Vector2(-680f, 0f), Items.CreamBrown)
                };
            }
        }

        /// <summary>
        /// Chocolate and sugar senders sit above and below centre at y = 300 and y = -300.
        /// </summary>
        public List<AbstractSenderItem> topChocolateAndSugarItems {
            get {
                return new List<AbstractSenderItem> {
                    new Item(new Vector2(-680f, 300f), Items.Chocolate),
                    new Item(new Vector2(-680f, -300f), Items.Sugar)
                };
            }
        }

        public List<AbstractSenderItem> sideDecorationItems {
            get {
                return new List<AbstractSenderItem> {
                    new Item(new Vector2(-680f, 0f), Items.Sash)
                };
            }
        }

        public List<AbstractReceiverItem> topCreamDecorationItemMap {
            get {
                // All thirteen cream targets share index 1 and so the image
                // decoration_creambrown_1; their depths run 1 to 6 and 9 to 15, leaving 7 and 8
                // for the chocolate and sugar targets.
                return new List<AbstractReceiverItem> {
                    new ItemMap(new Vector2(-75f, 294f), Items.CreamBrown, 1, 1),
                    new ItemMap(new Vector2(49f, 294f), Items.CreamBrown, 1, 2),
                    new ItemMap(new Vector2(-168f, 262f), Items.CreamBrown, 1, 3),
                    new ItemMap(new Vector2(151f, 261f), Items.CreamBrown, 1, 4),
                    new ItemMap(new Vector2(-233f, 202f), Items.CreamBrown, 1, 5),
                    new ItemMap(new Vector2(231f, 203f), Items.CreamBrown, 1, 6),
                    new ItemMap(new Vector2(-263f, 116f), Items.CreamBrown, 1, 9),
                    new ItemMap(new Vector2(263f, 117f), Items.CreamBrown, 1, 10),
                    new ItemMap(new Vector2(-223f, 49f), Items.CreamBrown, 1, 11),
                    new ItemMap(new Vector2(225f, 48f), Items.CreamBrown, 1, 12),
                    new ItemMap(new Vector2(-126f, -5f), Items.CreamBrown, 1, 13),
                    new ItemMap(new Vector2(134f, -5f), Items.CreamBrown, 1, 14),
                    new ItemMap(new Vector2(2f, -25f), Items.CreamBrown, 1, 15)
                };
            }
        }

        public List<AbstractReceiverItem> topChocolateAndSugarDecorationItemMap {
            get {
                // The two targets nearly overlap; after the 185 shift they sit at (-2, -33) and
                // (8, -30).
                return new List<AbstractReceiverItem> {
                    new ItemMap(new Vector2(-2f, 152f), Items.Chocolate, 1, 7),
                    new ItemMap(new Vector2(8f, 155f), Items.Sugar, 1, 8)
                };
            }
        }

        public List<AbstractReceiverItem> sideDecorationItemMap {
            get {
                // Stored at the sponge's y of -185 and returned unshifted; depth 16 is the highest
                // in this class.
                return new List<AbstractReceiverItem> {
                    new ItemMap(new Vector2(0, -185f), Items.Sash, 1, 16)
                };
            }
        }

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
                    return "Pavilion01/Decoration/Cake09/Parts01";
                }
            }

            public override string imageName {
                get {
                    return "sample_thumbnail";
                }
            }
        }

        /// <summary>
        /// Its y of -185 is the offset ItemMap.position subtracts, so targets land over this
        /// sponge.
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
                    return "Pavilion01/Decoration/Cake09/Parts01";
                }
            }

            public override string imageName {
                get {
                    return "brown_round_cake";
                }
            }
        }

        /// <summary>
        /// Only a two-argument constructor exists, so draggingImageAtlas and draggingImageName stay
        /// null unless those public fields are set from outside.
        /// </summary>
        public class Item : AbstractSenderItem {
            private Vector2 _position;

            private Items _itemType;

            public Item (Vector2 position, Items items) {
                _position = position;
                _itemType = items;
            }

            /// <summary>
            /// Gives 0 for CreamBrown up to 3 for Sash.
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
                    return "Pavilion01/Decoration/Cake09/Parts01";
                }
            }

            /// <summary>
            /// CreamBrown lowercases to creambrown, giving decoration_item_creambrown.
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
            /// Example: the first cream target at (-75, 294) reads as (-75, 109); the sash at (0,
            /// -185) is returned as stored.
            /// </summary>
            public override Vector2 position {
                get {
                    return _itemType != Items.Sash ?
                        new Vector2(_position.x, _position.y - 185f) : _position;
                }
            }

            public override string spriteSheetName {
                get {
                    return "Pavilion01/Decoration/Cake09/Parts01";
                }
            }

            /// <summary>
            /// With every target at index 1, names here are decoration_creambrown_1,
            /// decoration_chocolate_1, decoration_sugar_1 and decoration_sash_1.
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
