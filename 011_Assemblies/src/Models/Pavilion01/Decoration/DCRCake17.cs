/*
 * Holds the decoration data for one cake: a sponge base, a sample thumbnail, three groups of
 * sender items placed as sources, and three matching groups of receiver slots, each with a
 * position, an index and a depth. Sender and receiver entries are linked only by the Items value
 * they carry. Sprite names are built from that value, so renaming an enum member changes which
 * image is looked up. Every list getter builds new objects on each access, so callers share no
 * state through them.
 */
using UnityEngine;
using System.Collections.Generic;
using ZennoVik.Jalsatia.Common.Projects.Pavilion.Deco;
using Assemblies.Pavilion01.Decoration;

namespace Models.Pavilion01.Decoration
{
	public class DCRCake17 : AbstractDecoration
	{
		/// <summary>
		/// Members take default values Cream = 0 through Side = 6, and itemType casts them to int,
		/// so reordering members changes every stored type number.
		/// </summary>
		public enum Items
		{
			Cream,
			Item1,
			Item2,
			Item3,
			Item4,
			Item5,
			Side
		}

		public DCRCake17 () : base () {}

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

		/// <summary>
		/// Each read allocates a new list and new items, so edits to a returned list are lost on
		/// the next read.
		/// </summary>
		public List<AbstractSenderItem> topDecorationItems1
		{
			get
			{
				var items = new List<AbstractSenderItem> ();

				items.Add (new Item (new Vector2 (-675f, 200f), Items.Cream));
				items.Add (new Item (new Vector2 (-675f, -200f), Items.Item1));

				return items;
			}
		}

		public List<AbstractSenderItem> topDecorationItems2
		{
			get
			{
				var items = new List<AbstractSenderItem> ();

				items.Add (new Item (new Vector2 (-675f, 400f), Items.Item3));
				items.Add (new Item (new Vector2 (-675f, 100f), Items.Item2));
				items.Add (new Item (new Vector2 (-675f, -150f), Items.Item4));
				items.Add (new Item (new Vector2 (-675f, -400f), Items.Item5));

				return items;
			}
		}

		public List<AbstractSenderItem> sideDecorationItems
		{
			get
			{
				var items = new List<AbstractSenderItem> ();

				items.Add (new Item (new Vector2 (-680f, 0f), Items.Side));

				return items;
			}
		}

		/// <summary>
		/// The ten Cream slots use indices 0 to 9, and ItemMap.imageName appends the index for
		/// Cream, so index 3 selects "cake17_cream3". Each slot also has its own depth.
		/// </summary>
		public List<AbstractReceiverItem> topDecorationItemMap1
		{
			get
			{
				var items = new List<AbstractReceiverItem> ();

				items.Add (new ItemMap (new Vector2 ( -80f, -20f), Items.Cream, 0, 23));
				items.Add (new ItemMap (new Vector2 (-216f,  55f), Items.Cream, 1, 20));
				items.Add (new ItemMap (new Vector2 (-265f, 153f), Items.Cream, 2,  8));
				items.Add (new ItemMap (new Vector2 (-210f, 240f), Items.Cream, 3,  5));
				items.Add (new ItemMap (new Vector2 ( -90f, 299f), Items.Cream, 4,  4));
				items.Add (new ItemMap (new Vector2 (  80f, 299f), Items.Cream, 5,  1));
				items.Add (new ItemMap (new Vector2 ( 210f, 230f), Items.Cream, 6,  2));
				items.Add (new ItemMap (new Vector2 ( 260f, 163f), Items.Cream, 7,  3));
				items.Add (new ItemMap (new Vector2 ( 230f,  55f), Items.Cream, 8, 18));
				items.Add (new ItemMap (new Vector2 ( 100f, -15f), Items.Cream, 9, 22));

				// All five Item1 slots pass index 99, which imageName ignores for non-Cream types.
				// They share one sprite and differ only in position and depth.
				items.Add (new ItemMap (new Vector2 (-130f, 165f), Items.Item1, 99, 17));
				items.Add (new ItemMap (new Vector2 (   0f, 165f), Items.Item1, 99, 16));
				items.Add (new ItemMap (new Vector2 ( 130f, 165f), Items.Item1, 99, 10));
				items.Add (new ItemMap (new Vector2 ( -70f, 100f), Items.Item1, 99, 19));
				items.Add (new ItemMap (new Vector2 (  70f, 100f), Items.Item1, 99, 18));

				return items;
			}
		}

		/// <summary>
		/// There is one slot for each of Item2 to Item5, each with its own index and depth.
		/// </summary>
		public List<AbstractReceiverItem> topDecorationItemMap2
		{
			get
			{
				var items = new List<AbstractReceiverItem> ();

				items.Add (new ItemMap (new Vector2 (  0f, 350f), Items.Item3, 7, 6));
				items.Add (new ItemMap (new Vector2 (100f, 280f), Items.Item2, 8, 7));
				items.Add (new ItemMap (new Vector2 (-100f, 250f), Items.Item4, 9, 9));
				items.Add (new ItemMap (new Vector2 (-150f, 100f), Items.Item5, 10, 21));

				return items;
			}
		}

		/// <summary>
		/// This slot keeps its raw y of -65 because ItemMap.position skips the vertical shift for
		/// Side.
		/// </summary>
		public List<AbstractReceiverItem> sideDecorationItemMap
		{
			get
			{
				var items = new List<AbstractReceiverItem> ();

				items.Add (new ItemMap (new Vector2 (0f, -65f), Items.Side, 1, 22));

				return items;
			}
		}

		/// <summary>
		/// Reports Cream as its type and draws a fixed sprite at the origin.
		/// </summary>
		public class SampleThumbnail : AbstractItem
		{
			public override int itemType
			{
				get
				{
					return (int)Items.Cream;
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
					return "Pavilion01/Decoration/Cake17/Parts01";
				}
			}

			public override string imageName
			{
				get
				{
					return "sample_cake17";
				}
			}
		}

		/// <summary>
		/// Drawn at y = -185, the same amount ItemMap.position subtracts from every non-Side slot.
		/// </summary>
		public class Sponge : AbstractItem
		{
			public override int itemType
			{
				get
				{
					return (int)Items.Cream;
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
					return "Pavilion01/Decoration/Cake17/Parts01";
				}
			}

			public override string imageName
			{
				get
				{
					return "white_round_cake";
				}
			}
		}

		/// <summary>
		/// A sender entry that stores only a position and a type. The sheet is fixed, and the image
		/// depends on the type alone.
		/// </summary>
		public class Item : AbstractSenderItem
		{
			private Vector2 _position;
			private Items _itemType;

			public Item (Vector2 position, Items items)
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
					return "Pavilion01/Decoration/Cake17/Parts01";
				}
			}

			/// <summary>
			/// Cream and Side get fixed names. The other types use the lowercased enum name, so
			/// Item3 gives "cake17_item3".
			/// </summary>
			public override string imageName
			{
				get
				{
					if ((int)_itemType == (int)Items.Cream)
					{
						return "cake17_cream5";
					}
					else if (_itemType == Items.Side)
					{
						return "cake17_itemside";
					}
					else
					{
						return "cake17_" + _itemType.ToString ().ToLower ();
					}
				}
			}
		}

		/// <summary>
		/// A receiver slot whose index picks the Cream sprite variant and whose depth is returned
		/// unchanged.
		/// </summary>
		public class ItemMap : AbstractReceiverItem
		{
			private Vector2 _position;
			private Items _itemType;
			private int _index;
			private int _depth;

			public ItemMap (Vector2 position, Items items, int index, int depth)
			{
				_position  = position;
				_itemType  = items;
				_index     = index;
				_depth     = depth;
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
			/// Non-Side positions move down by 185. For example, (-80, -20) becomes (-80, -205).
			/// Side positions are returned as given.
			/// </summary>
			public override Vector2 position
			{
				get
				{
					if (_itemType == Items.Side)
					{
						return _position;
					}
					else
					{
						return new Vector2 (_position.x, _position.y - 185f);
					}
				}
			}

			public override string spriteSheetName
			{
				get
				{
					return "Pavilion01/Decoration/Cake17/Parts01";
				}
			}

			public override string imageName
			{
				get
				{
					// Only Cream adds the index to the name. Index 9 gives "cake17_cream9", while
					// Item1 with index 99 still gives "cake17_item1".
					if ((int)_itemType == (int)Items.Cream)
					{
						return "cake17_" + _itemType.ToString ().ToLower () + _index;
					}
					else
					{
						return "cake17_" + _itemType.ToString ().ToLower ();
					}
				}
			}
		}
	}
}
