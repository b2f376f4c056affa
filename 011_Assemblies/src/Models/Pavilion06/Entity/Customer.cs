using System.Collections.Generic;
using UnityEngine;

namespace Models.Pavilion06.Entity
{
	/// <summary>
	/// A customer of the serving game. A new one rolls its looks and one to three different items
	/// of the round's order group, and joins SellOrder's customers and open orders.
	/// </summary>
	public class Customer
	{
		static readonly Color[] HAIR_COLORS = { new Color(0.2f, 0.15f, 0.1f), new Color(0.45f, 0.3f, 0.15f), new Color(0.1f, 0.1f, 0.1f), new Color(0.75f, 0.55f, 0.3f) };

		public int face = Random.Range(1, 5);
		public int cloth = Random.Range(1, 7);
		public int hair = Random.Range(1, 5);
		public int body = Random.Range(1, 3);
		public Color hairColor = HAIR_COLORS[Random.Range(0, HAIR_COLORS.Length)];
		public List<int> orderItemNoList = new List<int>();
		public List<int> completedItemNoList = new List<int>();

		public Customer()
		{
			var group = new List<int>(SellOrder.ORDER_GROUPS[SellOrder.instance.orderGroup]);
			for (int i = Random.Range(1, 4); i > 0; i--)
			{
				int item = group[Random.Range(0, group.Count)];
				group.Remove(item);
				orderItemNoList.Add(item);
			}
			SellOrder.instance.orderList.AddRange(orderItemNoList);
			SellOrder.instance.customerList.Add(this);
		}
	}
}
