using System.Collections.Generic;

namespace Models.Pavilion06.Enumerates { }

namespace Models.Pavilion06
{
	/// <summary>
	/// The burger game: the chosen burger and staff, the stacking steps of each burger, the star
	/// times, and what was stacked. Save data keeps one entry for each burger value 1 to 7.
	/// </summary>
	public class MakeBurger
	{
		public enum Burger { Unknown, Hamburger, Cheeseburger, BigBurger, TeriyakiBurger, FishBurger, ChickenBurger, Special }

		public enum Chara { Unkown, Boy, Girl }

		public enum Process { Unknown, SelectItems }

		// Item numbers: 1 beef, 2 teriyaki, 3 fried fish, 4 chicken, 5 bacon, 6-7 lettuce, 8 and 12
		// cheese, 9 onions, 10-11 pickles, 13-14 mustard, 15 tartar sauce, 16 and 18 sauce, 17 big
		// burger sauce, 19 ketchup; buns 1001 bottom, 1002 top, 1003 middle, 1004 special bottom.
		public static readonly List<Burger> BURGER_LIST = new List<Burger> {
			Burger.Hamburger, Burger.Cheeseburger, Burger.BigBurger, Burger.TeriyakiBurger, Burger.FishBurger, Burger.ChickenBurger, Burger.Special,
		};

		/// <summary>
		/// Per burger, the stages of the left panel (at most three icons each), in stacking order;
		/// the first item is the bottom bun.
		/// </summary>
		public static readonly Dictionary<Burger, List<List<int>>> BURGER_ITEM_LIST = new Dictionary<Burger, List<List<int>>> {
			{ Burger.Hamburger, new List<List<int>> { new List<int> { 1001, 1 }, new List<int> { 10, 9 }, new List<int> { 13, 19, 1002 } } },
			{ Burger.Cheeseburger, new List<List<int>> { new List<int> { 1001, 1, 8 }, new List<int> { 10, 9 }, new List<int> { 13, 19, 1002 } } },
			{ Burger.BigBurger, new List<List<int>> { new List<int> { 1001, 17, 6 }, new List<int> { 12, 1, 1003 }, new List<int> { 17, 7, 11 }, new List<int> { 1, 1002 } } },
			{ Burger.TeriyakiBurger, new List<List<int>> { new List<int> { 1001, 2 }, new List<int> { 16, 7 }, new List<int> { 1002 } } },
			{ Burger.FishBurger, new List<List<int>> { new List<int> { 1001, 3 }, new List<int> { 12, 15 }, new List<int> { 1002 } } },
			{ Burger.ChickenBurger, new List<List<int>> { new List<int> { 1001, 4 }, new List<int> { 18, 6 }, new List<int> { 1002 } } },
		};

		/// <summary>
		/// Seconds within which one, two and three stars are kept (decreasing); the gauge shows
		/// up to about 95 s.
		/// </summary>
		public static readonly Dictionary<Burger, int[]> TIMER_TIME = new Dictionary<Burger, int[]> {
			{ Burger.Hamburger, new[] { 40, 25, 15 } },
			{ Burger.Cheeseburger, new[] { 45, 30, 18 } },
			{ Burger.BigBurger, new[] { 60, 40, 25 } },
			{ Burger.TeriyakiBurger, new[] { 35, 22, 13 } },
			{ Burger.FishBurger, new[] { 35, 22, 13 } },
			{ Burger.ChickenBurger, new[] { 35, 22, 13 } },
		};

		// Burgers packed in a box; the others are wrapped.
		public static readonly List<Burger> PACKAGE_BOX_TYPE_BURGERS = new List<Burger> { Burger.BigBurger, Burger.FishBurger };

		// Stacking heights of the regular burgers: sauces add none, thin items half a step,
		// thick ones a step more.
		public static readonly List<int> POSITION_IMMOVABLE_ITEMS = new List<int> { 13, 14, 15, 16, 17, 18, 19 };
		public static readonly List<int> POSITION_HALF_ITEMS = new List<int> { 8, 9, 10, 11, 12 };
		public static readonly List<int> POSITION_DOUBLE_ITEMS = new List<int> { 3, 4, 1003 };

		// The special burger: patties are thick past the second piece, bacon right on the bun,
		// lettuce under the top bun; the fish lets the top bun sit half on it.
		public static readonly List<int> POSITION_DOUBLE_ITEMS_SPECIAL = new List<int> { 1, 2, 3, 4 };
		public static readonly List<int> POSITION_DOUBLE_ITEMS_SPECIAL_AT_FIRST = new List<int> { 5 };
		public static readonly List<int> POSITION_DOUBLE_ITEMS_SPECIAL_AT_LAST = new List<int> { 6, 7 };
		public static readonly List<int> POSITION_BUNS_UPPER_HALF_MOVE_ITEMS_SPECIAL = new List<int> { 3 };

		private static MakeBurger _instance;
		public static MakeBurger instance { get { return _instance ?? (_instance = new MakeBurger()); } }

		public Burger selected = Burger.Unknown;
		public Chara chara = Chara.Unkown;
		public Process nowProcess = Process.Unknown;
		// Whole seconds the last round took.
		public int gameTimeResult;
		// Item numbers stacked in the round, bottom first.
		public List<int> burgerPutList = new List<int>();

		/// <summary>
		/// Forgets the burger and the round; the staff chosen before stays.
		/// </summary>
		public void Clear()
		{
			selected = Burger.Unknown;
			nowProcess = Process.Unknown;
			gameTimeResult = 0;
			burgerPutList = new List<int>();
		}
	}
}
