/*
 * Describes a second cake with the same parts: a sponge, a thumbnail, three sender groups and
 * three receiver groups, matched by their Items value. Sender items add an isEnabled flag, and
 * receiver slots add a default ReceiverItem.State. Both are extra properties, not overrides.
 * Sprite names come from fixed switch tables, not from enum names. Receiver positions are returned
 * without any offset. Each list getter creates new objects on every access.
 */
using UnityEngine;
using System.Collections.Generic;
using ZennoVik.Jalsatia.Common.Projects.Pavilion.Deco;
using Assemblies.Pavilion01.Decoration;

namespace Models.Pavilion01.Decoration
{
	public class DCRCake18 : AbstractDecoration
	{
		/// <summary>
		/// Numbering starts at 1 (Deco1 = 1 through Side = 6). The value 0 that SampleThumbnail and
		/// Sponge report as itemType matches no member.
		/// </summary>
		public enum Items
		{
			Deco1 = 1,
			Deco2,
			Deco3,
			Deco4,
			Deco5,
			Side
		}

		public DCRCake18 () : base () {}

		public override AbstractDecoration.AbstractItem sampleThumbnail
		{
			get
			{
				return new SampleThumbnail ();
			}
		}

		public override AbstractDecoration.AbstractItem sponge
		{
			get
			{
				return new Sponge ();
			}
		}

		public List<AbstractSenderItem> topDecorationItems
		{
			get
			{
				var items = new List<AbstractSenderItem> ();

				items.Add (new Item (new Vector2 (-680f, 250f), Items.Deco1, true));
				// Deco2 is the only sender item created with isEnabled false. Every other item
				// passes true.
				items.Add (new Item (new Vector2 (-680f, -100f), Items.Deco2, false));

				return items;
			}
		}

		public List<AbstractSenderItem> topDecorationItems2
		{
			get
			{
				var items = new List<AbstractSenderItem> ();

				items.Add (new Item (new Vector2 (-680f,  250f), Items.Deco3, true));
				items.Add (new Item (new Vector2 (-680f,    0f), Items.Deco4, true));
				items.Add (new Item (new Vector2 (-680f, -250f), Items.Deco5, true));

				return items;
			}
		}

		public List<AbstractSenderItem> sideDecorationItems
		{
			get
			{
				var items = new List<AbstractSenderItem> ();

				items.Add (new Item (new Vector2 (-680f, 0f), Items.Side, true));

				return items;
			}
		}

		public List<AbstractReceiverItem> topDecorationItemMap
		{
			get
			{
				var items = new List<AbstractReceiverItem> ();

				// Deco1 has two slots. Index 1 at depth 6 maps to the plain sprite, and index 2 at
				// depth 11 maps to the "_front" sprite in imageName. All three slots sit at the
				// origin and start in State.Nothing.
				items.Add (new ItemMap (new Vector2 (0f, 0f), Items.Deco1, 1,  6, ReceiverItem.State.Nothing));
				items.Add (new ItemMap (new Vector2 (0f, 0f), Items.Deco1, 2, 11, ReceiverItem.State.Nothing));
				items.Add (new ItemMap (new Vector2 (0f, 0f), Items.Deco2, 1,  7, ReceiverItem.State.Nothing));

				return items;
			}
		}

		public List<AbstractReceiverItem> topDecorationItemMap2
		{
			get
			{
				var items = new List<AbstractReceiverItem> ();

				// One slot each for Deco3 to Deco5, placed at (0, 150), (-75, 0) and (75, 0), with
				// depths 8 to 10.
				items.Add (new ItemMap (new Vector2 (     0f, 150f), Items.Deco3, 1,  8, ReceiverItem.State.Nothing));
				items.Add (new ItemMap (new Vector2 (-75f,   0f), Items.Deco4, 1,  9, ReceiverItem.State.Nothing));
				items.Add (new ItemMap (new Vector2 ( 75f,   0f), Items.Deco5, 1, 10, ReceiverItem.State.Nothing));

				return items;
			}
		}

		public List<AbstractReceiverItem> sideDecorationItemMap
		{
			get
			{
				var items = new List<AbstractReceiverItem> ();

				// The Side slot has depth 12, the highest of any receiver slot here.
				items.Add (new ItemMap (new Vector2 (0f, -450f), Items.Side, 1, 12, ReceiverItem.State.Nothing));

				return items;
			}
		}

		public class SampleThumbnail : AbstractItem
		{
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
					return new Vector2 (0f, 0f);
				}
			}

			public override string spriteSheetName
			{
				get
				{
					return "Pavilion01/Decoration/Cake18/Parts01";
				}
			}

			public override string imageName
			{
				get
				{
					return "sample_cake18";
				}
			}
		}

		/// <summary>
		/// Base layer drawn at y = -185. Its itemType is 0, outside the Items values.
		/// </summary>
		public class Sponge : AbstractItem
		{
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
					return new Vector2 (0f, -185f);
				}
			}

			public override string spriteSheetName
			{
				get
				{
					return "Pavilion01/Decoration/Cake18/Parts01";
				}
			}

			public override string imageName
			{
				get
				{
					return "img_cake18_24";
				}
			}
		}

		/// <summary>
		/// A sender entry with a fixed position, a type and an enabled flag, all set once in the
		/// constructor.
		/// </summary>
		public class Item : AbstractSenderItem
		{
			private Vector2 _position;
			private Items _itemType;
			private bool _isEnabled;

			public Item (Vector2 position, Items items, bool isEnabled)
			{
				_position = position;
				_itemType = items;
				_isEnabled = isEnabled;
			}

			public override int itemType
			{
				get
				{
					return (int)_itemType;
				}
			}

			/// <summary>
			/// Exposed alongside the overridden members. Nothing in this class reads it.
			/// </summary>
			public bool isEnabled
			{
				get
				{
					return _isEnabled;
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
					return "Pavilion01/Decoration/Cake18/Parts01";
				}
			}

			/// <summary>
			/// Each of the six Items values maps to one fixed icon name with the "icon_" prefix.
			/// ItemMap uses the matching "img_" names for the placed sprite.
			/// </summary>
			public override string imageName
			{
				get
				{
					switch (_itemType)
					{
					case Items.Deco1:
						return "icon_cake18_25-1";

					case Items.Deco2:
						return "icon_cake18_25-2";

					case Items.Deco3:
						return "icon_cake18_26-1";

					case Items.Deco4:
						return "icon_cake18_26-2";

					case Items.Deco5:
						return "icon_cake18_26-3";

					case Items.Side:
						return "icon_cake18_27";
					}

					return string.Empty;
				}
			}
		}

		/// <summary>
		/// A receiver slot that also carries a starting state. Its position is not adjusted.
		/// </summary>
		public class ItemMap : AbstractReceiverItem
		{
			private Vector2 _position;
			private Items _itemType;
			private int _index;
			private int _depth;
			private ReceiverItem.State _defaultState;

			public ItemMap (Vector2 position, Items items, int index, int depth, ReceiverItem.State defaultState)
			{
				_position = position;
				_itemType = items;
				_index = index;
				_depth = depth;
				_defaultState = defaultState;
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

			/// <summary>
			/// Returned as stored. Every slot built in this class passes State.Nothing.
			/// </summary>
			public ReceiverItem.State defaultState
			{
				get
				{
					return _defaultState;
				}
			}

			/// <summary>
			/// Returned exactly as given, so map coordinates here are final and not shifted by the
			/// sponge height.
			/// </summary>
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
					return "Pavilion01/Decoration/Cake18/Parts01";
				}
			}

			public override string imageName
			{
				get
				{
					// Only Deco1 reads the index. Index 1 gives "img_cake18_25-1", and any other
					// index, such as the 2 used in topDecorationItemMap, gives
					// "img_cake18_25-1_front".
					switch (_itemType)
					{
					case Items.Deco1:
						if (_index == 1)
						{
							return "img_cake18_25-1";
						}
						else
						{

							return "img_cake18_25-1_front";
						}

					case Items.Deco2:
						return "img_cake18_25-2";

					case Items.Deco3:
						return "img_cake18_26-1";

					case Items.Deco4:
						return "img_cake18_26-2";

					case Items.Deco5:
						return "img_cake18_26-3";

					case Items.Side:
						return "img_cake18_27";
					}

					return string.Empty;
				}
			}
		}
	}
}
