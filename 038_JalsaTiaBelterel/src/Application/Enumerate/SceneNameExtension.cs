namespace JalsaTia.Belterel.Application.Enumerate
{
    /// <summary>
    /// Maps scene enum values to the scene names used in the build.
    /// </summary>
    public static class SceneNameExtension
    {
        // シーン名プレフィックス
        private const string SCENE_NAME_PREFIX = "Belterel";

        #region Public Function

        // シーンの名前を取得する
        public static string GetFullQualifiedSceneName(this SceneName sceneName)
        {
            // For example, a SceneName member Title gives "Belterel_Title"; renaming an enum
            // member breaks loading of its scene.
            return string.Format("{0}_{1}", SCENE_NAME_PREFIX, sceneName.ToString());
        }
        #endregion
    }
}
