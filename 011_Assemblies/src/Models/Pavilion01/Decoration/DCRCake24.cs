/*
 * Holds the fixed layout data for one cake decoration: source pieces in a column near x = -675,
 * target slots with an index and a depth, a sponge base and a sample thumbnail. Every piece uses
 * the "Pavilion01/Decoration/Cake24/Parts01" sprite sheet. Each list property builds new Item or
 * ItemMap objects on every read, so a caller can change a returned list without affecting later
 * reads. Item and ItemMap both store a value of the nested Items enum and return it cast to int as
 * itemType, so a source piece and a slot of the same kind report the same number. Slot positions
 * are written relative to the sponge and moved down by 185 when read.
 */
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Models.Pavilion01.Decoration
{
    public class DCRCake24 : AbstractDecoration
    {
        public DCRCake24() { }

        /// <summary>
        /// Two source pieces, Cream and Item0, at y 200 and -200 in the same column.
        /// </summary>
        public List<AbstractSenderItem> topDecorationItems1
        {
            get
            {
                var list = new List<AbstractSenderItem>
                {
                    new Item(new Vector2(-675f, 200f), Items.Cream),
                    new Item(new Vector2(-675f, -200f), Items.Item0),
                };
                return list;
            }
        }

        /// <summary>
        /// Item1 to Item4 are stacked down the column in steps of 260, from y 390 to -390.
        /// </summary>
        public List<AbstractSenderItem> topDecorationItems2
        {
            get
            {
                var list = new List<AbstractSenderItem>
                {
                    new Item(new Vector2(-675f, 390), Items.Item1),
                    new Item(new Vector2(-675f, 130), Items.Item2),
                    new Item(new Vector2(-675f, -130), Items.Item3),
                    new Item(new Vector2(-675f, -390), Items.Item4),
                };
                return list;
            }
        }

        /// <summary>
        /// The Side piece sits at x -680, slightly off the -675 column used by the top pieces.
        /// </summary>
        public List<AbstractSenderItem> sideDecorationItems
        {
            get
            {
                var list = new List<AbstractSenderItem>
                {
                    new Item(new Vector2(-680f, 0), Items.Side),
                };
                return list;
            }
        }

        /// <summary>
        /// Ten Cream slots, one for each index 0 to 9, and five Item0 slots. The Cream index picks
        /// the image, so index 7 reads as "cake24_cream7", while every Item0 slot uses index 1 and
        /// the same image. Depths run 11 to 16 and 27 to 30 for Cream and 21 to 25 for Item0.
        /// </summary>
        public List<AbstractReceiverItem> topDecorationItemMap1
        {
            get
            {
                var list = new List<AbstractReceiverItem>
                {
                    // 生クリーム
                    new ItemMap(new Vector2(96, 308), Items.Cream, 7, 11),
                    new ItemMap(new Vector2(-72, 308), Items.Cream, 6, 12),
                    new ItemMap(new Vector2(-210, 252), Items.Cream, 5, 13),
                    new ItemMap(new Vector2(-284, 136), Items.Cream, 4, 14),
                    new ItemMap(new Vector2(222, 246), Items.Cream, 8, 15),
                    new ItemMap(new Vector2(288, 132), Items.Cream, 9, 16),
                    new ItemMap(new Vector2(222, 38), Items.Cream, 0, 27),
                    new ItemMap(new Vector2(-210, 32), Items.Cream, 3, 28),
                    new ItemMap(new Vector2(-84, -38), Items.Cream, 2, 29),
                    new ItemMap(new Vector2(70, -36), Items.Cream, 1, 30),

                    new ItemMap(new Vector2(-136, 137), Items.Item0, 1, 21),
                    new ItemMap(new Vector2(10, 159), Items.Item0, 1, 22),
                    new ItemMap(new Vector2(156, 141), Items.Item0, 1, 23),
                    new ItemMap(new Vector2(-64, 87), Items.Item0, 1, 24),
                    new ItemMap(new Vector2(82, 89), Items.Item0, 1, 25),
                };

                return list;
            }
        }

        /// <summary>
        /// One slot for each of Item1 to Item4, each index equal to its Items value (Item1 = 2,
        /// index 2), with depths 18, 19, 20 and 26.
        /// </summary>
        public List<AbstractReceiverItem> topDecorationItemMap2
        {
            get
            {
                var list = new List<AbstractReceiverItem>
                {
                    new ItemMap(new Vector2(0, 409), Items.Item1, 2, 18),

                    new ItemMap(new Vector2(-110, 250), Items.Item2, 3, 19),

                    new ItemMap(new Vector2(110, 314), Items.Item3, 4, 20),

                    new ItemMap(new Vector2(-216, 144), Items.Item4, 5, 26),
                };
                return list;
            }
        }

        /// <summary>
        /// The single Side slot keeps its stored position (0, -65) because ItemMap.position skips
        /// the 185 shift for Side.
        /// </summary>
        public List<AbstractReceiverItem> sideDecorationItemMap
        {
            get
            {
                var list = new List<AbstractReceiverItem>
                {
                    new ItemMap(new Vector2(0, -65), Items.Side, 1, 22),
                };
                return list;
            }
        }

        public override AbstractItem sampleThumbnail
        {
            get
            {
                return new SampleThumbnail();
            }
        }

        public override AbstractItem sponge
        {
            get
            {
                return new Sponge();
            }
        }

        /// <summary>
        /// Uses itemType 0 and the origin, showing the "sample_cake24" image.
        /// </summary>
        public class SampleThumbnail : AbstractItem
        {
            public SampleThumbnail() { }

            public override int itemType
            {
                get
                {
                    return 0;
                }
            }

            public override Vector2 position
            {
                get
                {
                    return new Vector2(0, 0);
                }
            }

            public override string spriteSheetName
            {
                get
                {
                    return "Pavilion01/Decoration/Cake24/Parts01";
                }
            }

            public override string imageName
            {
                get
                {
                    return "sample_cake24";
                }
            }
        }

        /// <summary>
        /// The base is drawn at (0, -185), the same offset ItemMap subtracts from top slot y
        /// values, so a top slot's stored position is measured from this base.
        /// </summary>
        public class Sponge : AbstractItem
        {
            public Sponge() { }

            public override int itemType
            {
                get
                {
                    return 0;
                }
            }

            public override Vector2 position
            {
                get
                {
                    return new Vector2(0, -185);
                }
            }

            public override string spriteSheetName
            {
                get
                {
                    return "Pavilion01/Decoration/Cake24/Parts01";
                }
            }

            public override string imageName
            {
                get
                {
                    return "cream_base";
                }
            }
        }

        /// <summary>
        /// Values 0 to 6 are what Item and ItemMap return as itemType. The member names also build
        /// image names through ToString().ToLower(), so renaming a member changes which sprite is
        /// looked up.
        /// </summary>
        public enum Items
        {
            Cream = 0,
            Item0 = 1,
            Item1 = 2,
            Item2 = 3,
            Item3 = 4,
            Item4 = 5,
            Side = 6,
        }

        /// <summary>
        /// Source piece with a fixed position, which it returns unchanged.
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

            public override int itemType
            {
                get
                {
                    return (int)_itemType;
                }
            }

            public override Vector2 position
            {
                get
                {
                    return _position;
                }
            }

            public override string spriteSheetName
            {
                get
                {
                    return "Pavilion01/Decoration/Cake24/Parts01";
                }
            }

            public override string imageName
            {
                get
                {
                    // Cream and Side use fixed names; any other kind maps by name, so Items.Item2
                    // gives "cake24_item2".
                    if (_itemType == Items.Cream)
                    {
                        return "cake24_cream0";
                    }
                    else if (_itemType == Items.Side)
                    {
                        return "cake24_itemside";
                    }
                    else
                    {
                        return "cake24_" + _itemType.ToString().ToLower();
                    }
                }
            }
        }

        /// <summary>
        /// Target slot that adds an index and a depth to a kind and a position; the constructor
        /// only stores its arguments.
        /// </summary>
        public class ItemMap : AbstractReceiverItem
        {
            private Vector2 _position;
            private Items _itemType;
            private int _index;
            private int _depth;

            // コンストラクタ
            public ItemMap(Vector2 position, Items items, int index, int depth)
            {
                _position = position;
                _itemType = items;
                _index = index;
                _depth = depth;
            }

            public override int depth
            {
                get
                {
                    return _depth;
                }
            }

            public override int index
            {
                get
                {
                    return _index;
                }
            }

            public override int itemType
            {
                get
                {
                    return (int)_itemType;
                }
            }

            public override Vector2 position
            {
                get
                {
                    // Side slot positions are stored in final coordinates.
                    if (_itemType == Items.Side)
                    {
                        return _position;
                    }
                    // For example, the Cream slot stored at (96, 308) is read as (96, 123).
                    return new Vector2(_position.x, _position.y - 185);
                }
            }

            public override string spriteSheetName
            {
                get
                {
                    return "Pavilion01/Decoration/Cake24/Parts01";
                }
            }

            public override string imageName
            {
                get
                {
                    // Only Cream appends the index, so the ten Cream slots each get their own
                    // image. Side reads as "cake24_side", unlike the "cake24_itemside" name on the
                    // Side source piece.
                    if (_itemType == Items.Cream)
                    {
                        return "cake24_" + _itemType.ToString().ToLower() + _index;
                    }
                    return "cake24_" + _itemType.ToString().ToLower();
                }
            }
        }
    }
}
