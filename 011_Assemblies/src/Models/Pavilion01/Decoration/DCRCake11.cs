/*
 * Describes the hemisphere-cake layout: a thumbnail, a sponge, and three groups of senders with
 * matching receiver placements (cream patterns, face parts on top, and a chocolate on the side).
 * Unlike the other cakes, the sprite sheet depends on the item type, split between Parts01 and
 * Parts02. Chocolate's sender and its placement come from different sheets. The top-decoration
 * lists are virtual so a subclass can replace them. Receiver positions are returned as stored,
 * with no offset, and each list property returns a new list on every read.
 */
using System.Collections.Generic;

using UnityEngine;

namespace Models.Pavilion01.Decoration
{
    public class DCRCake11 : AbstractDecoration
    {
        public class SampleThumbnail : AbstractDecoration.AbstractItem
        {
            public override int itemType { get { return 0; } }
            public override Vector2 position { get { return new Vector2(0, 0); } }
            public override string spriteSheetName { get { return "Pavilion01/Decoration/Cake11/Parts01"; } }
            public override string imageName { get { return "sample_thumbnail"; } }
        }

        /// <summary>
        /// The sponge uses the Parts02 sheet, while the thumbnail uses Parts01.
        /// </summary>
        public class Sponge : AbstractDecoration.AbstractItem
        {
            public override int itemType { get { return 0; } }
            public override Vector2 position { get { return new Vector2(0, -185); } }
            public override string spriteSheetName { get { return "Pavilion01/Decoration/Cake11/Parts02"; } }
            public override string imageName { get { return "brown_hemisphere_cake"; } }
        }
        /// <summary>
        /// Sender entry. Both the sheet and the image prefix depend on the item type.
        /// </summary>
        public class Item : AbstractDecoration.AbstractSenderItem
        {
            private Vector2 _position;
            private Items _itemType;

            public Item(Vector2 position, Items items)
            {
                this._position = position;
                this._itemType = items;
            }

            public override int itemType
            {
                get { return (int)this._itemType; }
            }

            public override Vector2 position
            {
                get { return this._position; }
            }

            public override string spriteSheetName
            {
                get
                {
                    string str = string.Empty;
                    // CreamPattern1–3 resolve to Parts02. CreamPattern4, Chocolate and every other
                    // member, including Helmet and the face parts, fall through to Parts01.
                    switch (this._itemType)
                    {
                        case Items.CreamPattern1:
                        case Items.CreamPattern2:
                        case Items.CreamPattern3:
                            str = "Pavilion01/Decoration/Cake11/Parts02";
                            break;

                        case Items.CreamPattern4:
                        case Items.Chocolate:
                        default:
                            str = "Pavilion01/Decoration/Cake11/Parts01";
                            break;
                    }

                    return str;
                }
            }

            public override string imageName
            {
                get
                {
                    string name = string.Empty;

                    // Only Chocolate gets the "decoration_item_" prefix, giving
                    // "decoration_item_chocolate". Other members give, for example,
                    // "decoration_earright" for EarRight.
                    switch (_itemType)
                    {
                        case Items.Chocolate:
                            name = "decoration_item_" + _itemType.ToString().ToLower();
                            break;

                        default:
                            name = "decoration_" + _itemType.ToString().ToLower();
                            break;
                    }

                    return name;
                }
            }
        }

        /// <summary>
        /// Receiver entry. Its index and depth are passed through unchanged, and its image name
        /// does not use the index.
        /// </summary>
        public class ItemMap : AbstractDecoration.AbstractReceiverItem
        {
            private Vector2 _position;
            private Items _itemType;
            private int _index;
            private int _depth;

            public ItemMap(Vector2 position, Items items, int index, int depth)
            {
                this._position = position;
                this._itemType = items;
                this._index = index;
                this._depth = depth;
            }

            public override int depth { get { return this._depth; } }
            public override int index { get { return this._index; } }
            public override int itemType { get { return (int)this._itemType; } }
            public override Vector2 position { get { return this._position; } }
            public override string spriteSheetName
            {
                get
                {
                    string str = string.Empty;

                    // This differs from Item in one case: Chocolate resolves to Parts02 here but
                    // to Parts01 on the sender side.
                    switch (_itemType)
                    {
                        case Items.CreamPattern1:
                        case Items.CreamPattern2:
                        case Items.CreamPattern3:
                        case Items.Chocolate:
                            str = "Pavilion01/Decoration/Cake11/Parts02";
                            break;

                        case Items.CreamPattern4:
                        default:
                            str = "Pavilion01/Decoration/Cake11/Parts01";
                            break;
                    }

                    return str;
                }
            }

            public override string imageName
            {
                // There is no index suffix, so every type except Chocolate gets the same image
                // name as its sender. Chocolate's placement is "decoration_chocolate", while its
                // sender is "decoration_item_chocolate".
                get { return ("decoration_" + _itemType.ToString().ToLower()); }
            }
        }

        /// <summary>
        /// Values start at 1, so no cast itemType equals the 0 returned by the thumbnail and
        /// sponge. Helmet appears in no list of this class, only in DCRCake11_2's overrides.
        /// </summary>
        public enum Items
        {
            CreamPattern1 = 1,
            CreamPattern2,
            CreamPattern3,
            CreamPattern4,
            Helmet,
            EarRight,
            EarLeft,
            EyeRight,
            EyeLeft,
            Nose,
            Chocolate,
        }

        /// <summary>
        /// All four patterns share the sponge's position (0, -185), so each one overlays the sponge
        /// exactly.
        /// </summary>
        public List<AbstractDecoration.AbstractSenderItem> creamPatternItems
        {
            get
            {
                var list = new List<AbstractDecoration.AbstractSenderItem>();

                list.Add(new Item(new Vector2(0, -185), Items.CreamPattern1));
                list.Add(new Item(new Vector2(0, -185), Items.CreamPattern2));
                list.Add(new Item(new Vector2(0, -185), Items.CreamPattern3));
                list.Add(new Item(new Vector2(0, -185), Items.CreamPattern4));

                return list;
            }
        }

        /// <summary>
        /// Virtual so DCRCake11_2 can add a helmet sender. Here there are five face parts, 200
        /// units apart, from y = 400 to y = -400.
        /// </summary>
        public virtual List<AbstractDecoration.AbstractSenderItem> topDecorationItems
        {
            get
            {
                var list = new List<AbstractDecoration.AbstractSenderItem>();

                list.Add(new Item(new Vector2(-680, 400), Items.EarRight));
                list.Add(new Item(new Vector2(-680, 200), Items.EarLeft));
                list.Add(new Item(new Vector2(-680, 0), Items.EyeRight));
                list.Add(new Item(new Vector2(-680, -200), Items.EyeLeft));
                list.Add(new Item(new Vector2(-680, -400), Items.Nose));

                return list;
            }
        }

        public List<AbstractDecoration.AbstractSenderItem> sideDecorationItems
        {
            get
            {
                var list = new List<AbstractDecoration.AbstractSenderItem>();

                list.Add(new Item(new Vector2(-680, 0), Items.Chocolate));

                return list;
            }
        }

        /// <summary>
        /// Depths 1–4 follow the pattern number.
        /// </summary>
        public List<AbstractDecoration.AbstractReceiverItem> creamPatternItemMap
        {
            get
            {
                var list = new List<AbstractDecoration.AbstractReceiverItem>();

                list.Add(new ItemMap(new Vector2(0, -185), Items.CreamPattern1, 1, 1));
                list.Add(new ItemMap(new Vector2(0, -185), Items.CreamPattern2, 1, 2));
                list.Add(new ItemMap(new Vector2(0, -185), Items.CreamPattern3, 1, 3));
                list.Add(new ItemMap(new Vector2(0, -185), Items.CreamPattern4, 1, 4));

                return list;
            }
        }

        /// <summary>
        /// Depths 6–10 leave 5 free; DCRCake11_2 gives that slot to Helmet. The left and right
        /// pairs mirror around x = 0: ears at ±182, eyes at ±163.
        /// </summary>
        public virtual List<AbstractDecoration.AbstractReceiverItem> topDecorationItemMap
        {
            get
            {
                var list = new List<AbstractDecoration.AbstractReceiverItem>();

                list.Add(new ItemMap(new Vector2(-182, 27), Items.EarRight, 1, 6));
                list.Add(new ItemMap(new Vector2(182, 27), Items.EarLeft, 1, 7));
                list.Add(new ItemMap(new Vector2(-163, -250), Items.EyeRight, 1, 8));
                list.Add(new ItemMap(new Vector2(163, -250), Items.EyeLeft, 1, 9));
                list.Add(new ItemMap(new Vector2(0, -347), Items.Nose, 1, 10));

                return list;
            }
        }

        public List<AbstractDecoration.AbstractReceiverItem> sideDecorationItemMap
        {
            get
            {
                var list = new List<AbstractDecoration.AbstractReceiverItem>();

                // Depth 11 is above every top placement. The point y = -175 sits 10 units above
                // the sponge's -185.
                list.Add(new ItemMap(new Vector2(0, -175), Items.Chocolate, 1, 11));

                return list;
            }
        }

        public override AbstractItem sampleThumbnail { get { return new SampleThumbnail(); } }
        public override AbstractItem sponge { get { return new Sponge(); } }
    }
}
