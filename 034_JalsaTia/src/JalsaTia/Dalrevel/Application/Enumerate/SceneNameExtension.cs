namespace JalsaTia.Dalrevel.Application.Enumerate
{
    public static class SceneNameExtension
    {
        private const string SCENE_NAME_PREFIX = "Dalrevel";

        /// <summary>
        /// Builds the scene name by prefixing the enum name, e.g. Title gives "Dalrevel_Title".
        /// </summary>
        public static string GetFullQualifiedSceneName (this SceneName sceneName)
        {
            return $"{SCENE_NAME_PREFIX}_{sceneName}";
        }
    }
}
