namespace Models.Pavilion05
{
	/// <summary>
	/// The sorting game's score and its rank. A 30 s round scores 30 a sorted can, PET or glass
	/// and 10 an other item, less 10 a miss.
	/// </summary>
	public class Recycle : Base
	{
		public enum ItemType { Unknown, Can, PET, Glass, Other }

		// Points from which the rank is 2 and 3.
		public const int RANK2_POINT = 150;
		public const int RANK3_POINT = 300;

		private static Recycle _instance;
		public static Recycle instance { get { return _instance ?? (_instance = new Recycle()); } }

		public int gamePoint;

		/// <summary>
		/// 3, 2 or 1 stars for the round's points.
		/// </summary>
		public int JudgeGameRank()
		{
			return gamePoint >= RANK3_POINT ? 3 : gamePoint >= RANK2_POINT ? 2 : 1;
		}

		public void Reset()
		{
			gamePoint = 0;
		}
	}
}
