using System.Collections.Generic;

namespace Models.Pavilion06
{
	/// <summary>
	/// The serving game: the menu group of this round, the customers and the items still ordered.
	/// </summary>
	public class SellOrder
	{
		// Menu items (crew_bg_NN) of each round; rounds take the groups in turn.
		public static readonly List<List<int>> ORDER_GROUPS = new List<List<int>> {
			new List<int> { 1, 2, 3, 4, 5 },
			new List<int> { 6, 7, 8, 9, 10 },
			new List<int> { 11, 12, 13, 14, 15 },
		};

		private static SellOrder _instance;
		public static SellOrder instance { get { return _instance ?? (_instance = new SellOrder()); } }

		public int orderGroup;
		// Items ordered and not yet handed over, one entry per order of each customer.
		public List<int> orderList = new List<int>();
		public List<Entity.Customer> customerList = new List<Entity.Customer>();

		/// <summary>
		/// Starts a round with the next order group after the one saved last.
		/// </summary>
		public void Clear()
		{
			orderGroup = (DAO.Prefs.GameDataPavilion06.GetLastOrderGruop() + 1) % ORDER_GROUPS.Count;
			DAO.Prefs.GameDataPavilion06.PutLastOrderGruop(orderGroup);
			orderList = new List<int>();
			customerList = new List<Entity.Customer>();
		}
	}
}
