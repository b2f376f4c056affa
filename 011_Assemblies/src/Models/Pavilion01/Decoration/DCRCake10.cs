/*
 * Describes one square-cake decoration layout for its base class: a thumbnail, a sponge, sender
 * items and matching receiver placements. Each list property builds a new list on every read, so
 * changing a returned list has no effect on later reads. Sender items sit in a column at x = -680
 * and all images come from the Parts01 sheet. Receiver placements carry an index and a depth, and
 * their positions are moved down by the same 185 units the sponge is drawn at.
 */
using System.Collections.Generic;

using UnityEngine;

namespace Models.Pavilion01.Decoration
{
    public class DCRCake10 : AbstractDecoration
    {
        /// <summary>
        /// Fixed at the origin with itemType 0 and image "sample_thumbnail".
        /// </summary>
        public class SampleThumbnail : AbstractDecoration.AbstractItem
        {
            public override int itemType { get { return 0; } }
            public override Vector2 position { get { return new Vector2(0, 0); } }
            public override string spriteSheetName { get { return "Pavilion01/Decoration/Cake10/Parts01"; } }
            public override string imageName { get { return "sample_thumbnail"; } }
        }

        /// <summary>
        /// Drawn at y = -185; ItemMap subtracts this same 185 from every stored placement position.
        /// </summary>
        public class Sponge : AbstractDecoration.AbstractItem
        {
            public override int itemType { get { return 0; } }
            public override Vector2 position { get { return new Vector2(0, -185); } }
            public override string spriteSheetName { get { return "Pavilion01/Decoration/Cake10/Parts01"; } }
            public override string imageName { get { return "brown_square_cake"; } }
        }
        /// <summary>
        /// Sender entry. Its image name is the enum name in lower case after a fixed prefix, so
        /// ChocolateLeft resolves to "decoration_item_chocolateleft".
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
                // Items starts at 0, so CreamWhite gives 0 and Sugar gives 4.
                get { return (int)this._itemType; }
            }

            public override Vector2 position
            {
                get { return this._position; }
            }

            public override string spriteSheetName
            {
                get { return ("Pavilion01/Decoration/Cake10/Parts01"); }
            }

            public override string imageName
            {
                get { return ("decoration_item_" + _itemType.ToString().ToLower()); }
            }
        }

        /// <summary>
        /// Receiver entry for one item type, with an index that goes into the image name and a
        /// depth passed through unchanged.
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
            public override Vector2 position
            {
                // Stored values are offsets from the sponge: (-412, 239) is returned as (-412,
                // 54).
                get { return new Vector2(_position.x, _position.y - 185); }
            }
            public override string spriteSheetName { get { return "Pavilion01/Decoration/Cake10/Parts01"; } }
            public override string imageName
            {
                // CreamWhite with index 1 gives "decoration_creamwhite_1". Every placement in this
                // class uses index 1, so all cream placements share one image.
                get { return "decoration_" + _itemType.ToString().ToLower() + "_" + _index.ToString(); }
            }
        }

        public enum Items
        {
            CreamWhite,
            ChocolateLeft,
            ChocolateCenter,
            ChocolateRight,
            Sugar,
        }

        /// <summary>
        /// One cream sender, which feeds all twelve cream placements below.
        /// </summary>
        public List<AbstractDecoration.AbstractSenderItem> topCreamDecorationItems
        {
            get
            {
                var list = new List<AbstractDecoration.AbstractSenderItem>();

                list.Add(new Item(new Vector2(-680, 0), Items.CreamWhite));

                return list;
            }
        }

        /// <summary>
        /// Four senders stacked 300 units apart, from y = 450 down to y = -450.
        /// </summary>
        public List<AbstractDecoration.AbstractSenderItem> topChocolateAndSugarItems
        {
            get
            {
                var list = new List<AbstractDecoration.AbstractSenderItem>();

                list.Add(new Item(new Vector2(-680, 450), Items.ChocolateLeft));
                list.Add(new Item(new Vector2(-680, 150), Items.ChocolateCenter));
                list.Add(new Item(new Vector2(-680, -150), Items.ChocolateRight));
                list.Add(new Item(new Vector2(-680, -450), Items.Sugar));

                return list;
            }
        }

        /// <summary>
        /// Twelve placements in two rows of six, at stored y 239 and y 75. Depths 1–6 and 11–16
        /// leave 7–10 free for the chocolate and sugar placements.
        /// </summary>
        public List<AbstractDecoration.AbstractReceiverItem> topCreamDecorationItemMap
        {
            get
            {
                var list = new List<AbstractDecoration.AbstractReceiverItem>();

                list.Add(new ItemMap(new Vector2(-412, 239), Items.CreamWhite, 1, 1));
                list.Add(new ItemMap(new Vector2(-248, 239), Items.CreamWhite, 1, 2));
                list.Add(new ItemMap(new Vector2(-83, 239), Items.CreamWhite, 1, 3));
                list.Add(new ItemMap(new Vector2(82, 239), Items.CreamWhite, 1, 4));
                list.Add(new ItemMap(new Vector2(247, 239), Items.CreamWhite, 1, 5));
                list.Add(new ItemMap(new Vector2(412, 239), Items.CreamWhite, 1, 6));

                list.Add(new ItemMap(new Vector2(-429, 75), Items.CreamWhite, 1, 11));
                list.Add(new ItemMap(new Vector2(-258, 75), Items.CreamWhite, 1, 12));
                list.Add(new ItemMap(new Vector2(-85, 75), Items.CreamWhite, 1, 13));
                list.Add(new ItemMap(new Vector2(86, 75), Items.CreamWhite, 1, 14));
                list.Add(new ItemMap(new Vector2(257, 75), Items.CreamWhite, 1, 15));
                list.Add(new ItemMap(new Vector2(429, 75), Items.CreamWhite, 1, 16));

                return list;
            }
        }

        public List<AbstractDecoration.AbstractReceiverItem> topChocolateAndSugarDecorationItemMap
        {
            get
            {
                var list = new List<AbstractDecoration.AbstractReceiverItem>();

                // The list order does not follow depth. ChocolateRight (depth 7) and Sugar (depth
                // 10) share the stored point (3, 170), so they land on the same spot.
                list.Add(new ItemMap(new Vector2(-245, 160), Items.ChocolateLeft, 1, 8));
                list.Add(new ItemMap(new Vector2(77, 150), Items.ChocolateCenter, 1, 9));
                list.Add(new ItemMap(new Vector2(3, 170), Items.ChocolateRight, 1, 7));
                list.Add(new ItemMap(new Vector2(3, 170), Items.Sugar, 1, 10));

                return list;
            }
        }

        /// <summary>
        /// Each read returns a new instance.
        /// </summary>
        public override AbstractItem sampleThumbnail { get { return new SampleThumbnail(); } }
        public override AbstractItem sponge { get { return new Sponge(); } }

    }
}
