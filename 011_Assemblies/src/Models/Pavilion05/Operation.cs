using System.Collections.Generic;
using UnityEngine;

namespace Models.Pavilion05
{
	/// <summary>
	/// The restocking game: the cans on the selector, the machine's slots of this round, the
	/// customer who comes after, and the time taken.
	/// </summary>
	public class Operation : Base
	{
		// Seconds within which the first, second and third star stay on (decreasing).
		public static readonly int[] TIMER_TIME = { 80, 50, 30 };

		// Every juice once, 500 apart along the scrolling selector.
		public static readonly List<Entity.Can> canList = new List<Entity.Can>();

		static readonly Vector2[] SLOT_POSITIONS = {
			new Vector2(-450f, -400f), new Vector2(0f, -400f), new Vector2(450f, -400f),
			new Vector2(-450f, -850f), new Vector2(0f, -850f), new Vector2(450f, -850f),
		};

		static Operation()
		{
			for (int i = 1; i < System.Enum.GetNames(typeof(Entity.Can.Juice)).Length; i++)
				canList.Add(new Entity.Can((Entity.Can.Juice)i, new Vector2(-4250f + (i - 1) * 500f, 0f)));
		}

		private static Operation _instance;
		public static Operation instance { get { return _instance ?? (_instance = new Operation()); } }

		// The customer sheet number, 1 to 7, not the same twice running.
		public int customerType;
		// The juice of each slot of the machine, all different.
		public IEnumerable<Entity.Can> insertionSlotList;
		// Whole seconds the restocking took.
		public int gameTimeResult;

		public void Initialize()
		{
			int last = DAO.Prefs.GameDataPavilion05.GetOperationLastCustomer();
			do { customerType = Random.Range(1, 8); } while (customerType == last);
			DAO.Prefs.GameDataPavilion05.PutOperationLastCustomer(customerType);

			var juices = new List<Entity.Can>(canList);
			var slots = new List<Entity.Can>();
			foreach (var position in SLOT_POSITIONS)
			{
				var can = juices[Random.Range(0, juices.Count)];
				juices.Remove(can);
				slots.Add(new Entity.Can(can.juice, position));
			}
			insertionSlotList = slots;
			gameTimeResult = 0;
		}
	}
}
