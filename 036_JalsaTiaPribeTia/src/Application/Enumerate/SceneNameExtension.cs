namespace JalsaTia.PribeTia.Application.Enumerate
{
	/// <summary>
	/// シーン名のためのメソッド群
	/// </summary>
	public static class SceneNameExtension
	{
		/// <summary>
		/// Scene assets must be named this prefix, an underscore, then the enum member name, for
		/// example PribeTia_Title.
		/// </summary>
		private const string SCENE_NAME_PREFIX = "PribeTia";

		/// <summary>
		/// 列挙値から合致するシーン名文字列を返す
		/// </summary>
		/// <param name="sceneName"></param>
		/// <returns></returns>
		public static string GetFullQualifiedSceneName(this SceneName sceneName)
			=> string.Format("{0}_{1}", SCENE_NAME_PREFIX, sceneName.ToString());
	}
}
