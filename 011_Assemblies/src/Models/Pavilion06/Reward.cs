namespace Models.Pavilion06
{
	/// <summary>
	/// Whether the reward screen plays the animation of a stamp just earned.
	/// </summary>
	public class Reward
	{
		private static Reward _instance;
		public static Reward instance { get { return _instance ?? (_instance = new Reward()); } }

		public bool isPlayGetAnimation;

		public void Clear()
		{
			isPlayGetAnimation = false;
		}
	}
}
