namespace JalsaTia.Torvivan.Domain.Enumerates
{
    public static class SceneNameExtension
    {
        private const string SCENE_NAME_PREFIX = "Torvivan";

        /// <summary>
        /// Adds the Torvivan prefix to the enum name. For example, a value named X gives "Torvivan_X", which
        /// must match a scene name in the build.
        /// </summary>
        public static string GetFullQualifiedSceneName(this SceneName sceneName)
        {
            return string.Format("{0}_{1}", SCENE_NAME_PREFIX, sceneName.ToString());
        }
    }
}
