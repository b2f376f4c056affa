namespace JalsaTia.Evreto.Application.Enumerate
{
	public static class SceneNameExtension
	{
		private const string SCENE_NAME_PREFIX = "Evreto";

		/// <summary>
		/// フルクオリファイドなシーン名を取得する
		/// </summary>
		/// <returns>シーン名</returns>
		public static string GetFullQualifiedSceneName(this SceneName sceneName)
		{
            // Prefixes the enum name with an underscore separator, so SceneName.Title becomes
            // "Evreto_Title". The scene asset must be named exactly this for a load by name to
            // find it.
            return string.Format("{0}_{1}", SCENE_NAME_PREFIX, sceneName.ToString());
		}
	}
}
