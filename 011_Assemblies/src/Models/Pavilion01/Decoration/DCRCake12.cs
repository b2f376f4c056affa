/*
 * Describes the pink round-cake layout: a thumbnail, a sponge, five top senders and one side
 * sender, each with receiver placements. Every image comes from the Parts01 sheet. Receiver image
 * names include the placement index, so one item type can map to several distinct images.
 * Positions are returned as stored, without the 185-unit shift DCRCake10 applies, and each list
 * property builds a new list on every read.
 */
using System.Collections.Generic;

using UnityEngine;

namespace Models.Pavilion01.Decoration
{
    public class DCRCake12 : AbstractDecoration
    {
        public class SampleThumbnail : AbstractDecoration.AbstractItem
        {
            public override int itemType { get { return 0; } }
            public override Vector2 position { get { return new Vector2(0, 0); } }
            public override string spriteSheetName { get { return "Pavilion01/Decoration/Cake12/Parts01"; } }
            public override string imageName { get { return "sample_thumbnail"; } }
        }

        public class Sponge : AbstractDecoration.AbstractItem
        {
            public override int itemType { get { return 0; } }
            public override Vector2 position { get { return new Vector2(0, -185); } }
            public override string spriteSheetName { get { return "Pavilion01/Decoration/Cake12/Parts01"; } }
            public override string imageName { get { return "pink_round_cake"; } }
        }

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

            public override string spriteSheetName { get { return "Pavilion01/Decoration/Cake12/Parts01"; } }

            public override string imageName
            {
                // Strawberry, for example, resolves to "decoration_item_strawberry".
                get { return ("decoration_item_" + _itemType.ToString().ToLower()); }
            }
        }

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
            public override string spriteSheetName { get { return "Pavilion01/Decoration/Cake12/Parts01"; } }
            public override string imageName
            {
                // Cream with index 2 gives "decoration_cream_2". All six strawberry placements use
                // index 1, so they share "decoration_strawberry_1".
                get { return ("decoration_" + _itemType.ToString().ToLower() + "_" + _index.ToString()); }
            }
        }

        /// <summary>
        /// Explicit values 1–6 keep every cast itemType away from the 0 returned by the thumbnail
        /// and sponge.
        /// </summary>
        public enum Items
        {
            Cream = 1,
            Strawberry = 2,
            CreamWhite = 3,
            Plate = 4,
            Flower = 5,
            Sash = 6
        }

        public List<AbstractDecoration.AbstractSenderItem> topDecorationItems
        {
            get
            {
                var list = new List<AbstractDecoration.AbstractSenderItem>();

                // The column steps down from 450 to 200 (250 units), then 200 units each to -400.
                // Sash is not here; it has its own side list.
                list.Add(new Item(new Vector2(-680, 450), Items.Cream));
                list.Add(new Item(new Vector2(-680, 200), Items.Strawberry));
                list.Add(new Item(new Vector2(-680, 0), Items.CreamWhite));
                list.Add(new Item(new Vector2(-680, -200), Items.Plate));
                list.Add(new Item(new Vector2(-680, -400), Items.Flower));

                return list;
            }
        }

        public List<AbstractDecoration.AbstractSenderItem> sideDecorationItems
        {
            get
            {
                var list = new List<AbstractDecoration.AbstractSenderItem>();

                list.Add(new Item(new Vector2(-680, 0), Items.Sash));

                return list;
            }
        }

        public List<AbstractDecoration.AbstractReceiverItem> topDecorationItemMap
        {
            get
            {
                var list = new List<AbstractDecoration.AbstractReceiverItem>();

                // Cream has two placements with different images: index 1 at depth 1 and index 2
                // at depth 10.
                list.Add(new ItemMap(new Vector2(-10, 21), Items.Cream, 1, 1));
                list.Add(new ItemMap(new Vector2(-5, -171), Items.Cream, 2, 10));

                // Strawberries sit in two rows of three, at depths 2–4 and 7–9. CreamWhite (5) and
                // Plate (6) fall between the rows.
                list.Add(new ItemMap(new Vector2(-122, -22), Items.Strawberry, 1, 2));
                list.Add(new ItemMap(new Vector2(3, 17), Items.Strawberry, 1, 3));
                list.Add(new ItemMap(new Vector2(122, -20), Items.Strawberry, 1, 4));

                list.Add(new ItemMap(new Vector2(-118, -114), Items.Strawberry, 1, 7));
                list.Add(new ItemMap(new Vector2(4, -143), Items.Strawberry, 1, 8));
                list.Add(new ItemMap(new Vector2(122, -113), Items.Strawberry, 1, 9));

                list.Add(new ItemMap(new Vector2(3, -80), Items.CreamWhite, 1, 5));
                list.Add(new ItemMap(new Vector2(5, -16), Items.Plate, 1, 6));
                // Across this list, each depth from 1 to 11 is used exactly once.
                list.Add(new ItemMap(new Vector2(135, -160), Items.Flower, 1, 11));


                return list;
            }
        }

        public List<AbstractDecoration.AbstractReceiverItem> sideDecorationItemMap
        {
            get
            {
                var list = new List<AbstractDecoration.AbstractReceiverItem>();


                // Depth 29 is well above the top placements' highest depth of 11.
                list.Add(new ItemMap(new Vector2(0, -350), Items.Sash, 1, 29));

                return list;
            }
        }

        public override AbstractItem sampleThumbnail { get { return new SampleThumbnail(); } }
        public override AbstractItem sponge { get { return new Sponge(); } }
    }
}
