namespace ZennoVik.Contexts
{
	/// <summary>
	/// Reads a key as a localised string: "Dialog.BackToTitle.Title".GetString().
	/// </summary>
	public static class I18NExtension
	{
		public static string GetString(this string key)
		{
			return ZennoVik.Libraries.I18N.GetString(key);
		}
	}
}
