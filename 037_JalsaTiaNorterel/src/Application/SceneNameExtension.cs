namespace JalsaTia.Norterel.Application
{
	public static class SceneNameExtension
	{
		const string SCENE_NAME_PREFIX = "Norterel";

		/// <summary>
		/// For example, SceneName.Centrifugation_Tutorial becomes
		/// "Norterel_Centrifugation_Tutorial"; scene assets must be named to match.
		/// </summary>
		public static string GetFullQualifiedSceneName(this SceneName sceneName) => 
            $"{SCENE_NAME_PREFIX}_{sceneName.ToString()}";
	}
}
