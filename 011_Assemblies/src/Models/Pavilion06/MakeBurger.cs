namespace Models.Pavilion06.Enumerates { }

namespace Models.Pavilion06
{
	// The burger game's burgers; save data keeps one entry for each of the values 1 to 7.
	public class MakeBurger
	{
		public enum Burger { Unknown, Burger1, Burger2, Burger3, Burger4, Burger5, Burger6, Special }
	}
}
