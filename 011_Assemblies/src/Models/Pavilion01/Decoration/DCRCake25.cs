/*
 * Defines a cake decoration as constant layout data on the "Pavilion01/Decoration/Cake25/Parts01"
 * sprite sheet. Source pieces sit in a column near x = -675; target slots pair a kind with an
 * index and a depth. Every list getter creates fresh objects per read, so no state is shared
 * between calls. Item and ItemMap return the same nested Items value cast to int as itemType,
 * which ties a source piece to slots of its kind. Top slot coordinates are stored relative to the
 * sponge at y -185 and shifted down by that amount when read.
 */
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Models.Pavilion01.Decoration
{
    public class DCRCake25 : AbstractDecoration
    {
        public DCRCake25() { }

        /// <summary>
        /// Cream and Item0 source pieces at y 200 and -200 on the x -675 column.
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
        /// Item1 down to Item4, spaced 260 apart from y 390 to -390.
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
        /// The Side piece sits at (-680, 0), just left of the top pieces' column.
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
        /// Seven Cream slots with indexes 0 to 6, each reading its own image (index 5 gives
        /// "cake25_cream5"), and seven Item0 slots sharing index 1. Together with
        /// topDecorationItemMap2, the depths 1 to 18 are each used once. Within each kind, entries
        /// are listed from the highest depth down, not by index.
        /// </summary>
        public List<AbstractReceiverItem> topDecorationItemMap1
        {
            get
            {
                var list = new List<AbstractReceiverItem>
                {
                    // 生クリーム
                    new ItemMap(new Vector2(4f, -21), Items.Cream, 0, 18),
                    new ItemMap(new Vector2(-220, 62), Items.Cream, 1, 15),
                    new ItemMap(new Vector2(220.5f, 68), Items.Cream, 6, 13),
                    new ItemMap(new Vector2(-260f, 212), Items.Cream, 2, 8),
                    new ItemMap(new Vector2(-112, 302), Items.Cream, 3, 6),
                    new ItemMap(new Vector2(256f, 200), Items.Cream, 5, 4),
                    new ItemMap(new Vector2(128, 296), Items.Cream, 4, 2),

                    new ItemMap(new Vector2(-114, 11), Items.Item0, 1, 17),
                    new ItemMap(new Vector2(130, 10), Items.Item0, 1, 16),
                    new ItemMap(new Vector2(-266, 150), Items.Item0, 1, 14),
                    new ItemMap(new Vector2(276, 156), Items.Item0, 1, 11),
                    new ItemMap(new Vector2(-200, 280), Items.Item0, 1, 7),
                    new ItemMap(new Vector2(200, 283), Items.Item0, 1, 3),
                    new ItemMap(new Vector2(-8, 332), Items.Item0, 1, 1),
                };

                return list;
            }
        }

        /// <summary>
        /// Listed by falling depth rather than by Items value: Item4 comes first at depth 12 and
        /// Item1 last at depth 5. Each index still equals its Items value, e.g. Item3 = 4 with
        /// index 4.
        /// </summary>
        public List<AbstractReceiverItem> topDecorationItemMap2
        {
            get
            {
                var list = new List<AbstractReceiverItem>
                {
                    new ItemMap(new Vector2(6, 89), Items.Item4, 5, 12),

                    new ItemMap(new Vector2(-100f, 214f), Items.Item2, 3, 10),

                    new ItemMap(new Vector2(120, 220), Items.Item3, 4, 9),

                    new ItemMap(new Vector2(48, 377), Items.Item1, 2, 5),
                };
                return list;
            }
        }

        /// <summary>
        /// The only slot kept at its stored position, (0, -65), because position skips the shift
        /// for Side.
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
        /// Thumbnail at the origin with itemType 0, showing "sample_cake25".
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
                    return "Pavilion01/Decoration/Cake25/Parts01";
                }
            }

            public override string imageName
            {
                get
                {
                    return "sample_cake25";
                }
            }
        }

        /// <summary>
        /// Base drawn at (0, -185); this is the offset ItemMap removes from every non-Side slot.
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
                    return "Pavilion01/Decoration/Cake25/Parts01";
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
        /// These values become itemType on both Item and ItemMap. The names feed image names
        /// through ToString().ToLower(), so renaming a member changes the sprite looked up.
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
        /// Source piece whose position is returned exactly as given.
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
                    return "Pavilion01/Decoration/Cake25/Parts01";
                }
            }

            public override string imageName
            {
                get
                {
                    // Cream and Side have fixed names; the rest follow the member name, e.g.
                    // Items.Item4 gives "cake25_item4".
                    if (_itemType == Items.Cream)
                    {
                        return "cake25_cream0";
                    }
                    else if (_itemType == Items.Side)
                    {
                        return "cake25_itemside";
                    }
                    else
                    {
                        return "cake25_" + _itemType.ToString().ToLower();
                    }
                }
            }
        }

        /// <summary>
        /// Target slot holding a kind, a position, an index and a depth; the constructor stores
        /// them without checks.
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
                    // Side positions are stored already in final coordinates.
                    if (_itemType == Items.Side)
                    {
                        return _position;
                    }
                    // For example, the Item1 slot stored at (48, 377) is read as (48, 192).
                    return new Vector2(_position.x, _position.y - 185);
                }
            }

            public override string spriteSheetName
            {
                get
                {
                    return "Pavilion01/Decoration/Cake25/Parts01";
                }
            }

            public override string imageName
            {
                get
                {
                    // Only Cream slots add the index, giving seven distinct images; a Side slot
                    // reads "cake25_side", while the Side source piece uses "cake25_itemside".
                    if (_itemType == Items.Cream)
                    {
                        return "cake25_" + _itemType.ToString().ToLower() + _index;
                    }
                    return "cake25_" + _itemType.ToString().ToLower();
                }
            }
        }
    }
}
