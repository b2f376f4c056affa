/// <summary>
/// Sprite sheet paths by pavilion and screen, the ones DCRSpecialCake names this way. Each path is
/// the one its screen loads, e.g. the decoration screen's "Pavilion01/Decoration/{CakeType}/Parts01".
/// </summary>
public static class ImageNames
{
	public static class p01
	{
		public static class decoration
		{
			public static class cake08 { public const string parts01 = "Pavilion01/Decoration/Cake08/Parts01"; }
			public static class specialCake { public const string parts01 = "Pavilion01/Decoration/Special/Parts01"; }
		}
	}
}
