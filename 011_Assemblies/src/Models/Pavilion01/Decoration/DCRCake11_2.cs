/*
 * A hemisphere-cake variant that adds a helmet to the top decorations and swaps in a second
 * thumbnail. It inherits the sponge, the cream-pattern and side lists, and the nested Item,
 * ItemMap and Items types from DCRCake11.
 */
using System.Collections.Generic;

using UnityEngine;

namespace Models.Pavilion01.Decoration
{
    public class DCRCake11_2 : DCRCake11
    {
        /// <summary>
        /// Six senders now fit between y = 450 and y = -450, so the spacing is tighter and uneven
        /// around the eyes (-150, then -275).
        /// </summary>
        public override List<AbstractDecoration.AbstractSenderItem> topDecorationItems
        {
            get
            {
                var list = new List<AbstractDecoration.AbstractSenderItem>();

                list.Add(new Item(new Vector2(-680, 450), Items.Helmet));
                list.Add(new Item(new Vector2(-680, 250), Items.EarRight));
                list.Add(new Item(new Vector2(-680, 50), Items.EarLeft));
                list.Add(new Item(new Vector2(-680, -150), Items.EyeRight));
                list.Add(new Item(new Vector2(-680, -275), Items.EyeLeft));
                list.Add(new Item(new Vector2(-680, -450), Items.Nose));

                return list;
            }
        }

        public override List<AbstractDecoration.AbstractReceiverItem> topDecorationItemMap
        {
            get
            {
                var list = new List<AbstractDecoration.AbstractReceiverItem>();

                // Helmet takes depth 5, the slot the base class leaves unused. The remaining five
                // entries repeat the base values exactly.
                list.Add(new ItemMap(new Vector2(0, 130), Items.Helmet, 1, 5));

                list.Add(new ItemMap(new Vector2(-182, 27), Items.EarRight, 1, 6));
                list.Add(new ItemMap(new Vector2(182, 27), Items.EarLeft, 1, 7));
                list.Add(new ItemMap(new Vector2(-163, -250), Items.EyeRight, 1, 8));
                list.Add(new ItemMap(new Vector2(163, -250), Items.EyeLeft, 1, 9));
                list.Add(new ItemMap(new Vector2(0, -347), Items.Nose, 1, 10));

                return list;
            }
        }

        public class SampleThumbnail2 : AbstractDecoration.AbstractItem
        {
            public override int itemType { get { return 0; } }
            public override Vector2 position { get { return new Vector2(0, 0); } }
            public override string spriteSheetName { get { return "Pavilion01/Decoration/Cake11/Parts01"; } }
            public override string imageName { get { return "sample_thumbnail2"; } }
        }

        /// <summary>
        /// Replaces only the thumbnail; the inherited Sponge stays.
        /// </summary>
        public override AbstractItem sampleThumbnail { get { return new SampleThumbnail2(); } }
    }
}
