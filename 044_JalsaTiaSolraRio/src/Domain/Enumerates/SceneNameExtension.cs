namespace JalsaTia.SolraRio.Domain.Enumerates
{
    public static class SceneNameExtension
    {
        private const string SCENE_NAME_PREFIX = "Ixdefen";

        /// <summary>
        /// Scene names follow the pattern prefix_enum, so Title becomes "Ixdefen_Title"; renaming
        /// an enum member changes the scene it loads.
        /// </summary>
        public static string GetFullQualifiedSceneName(this SceneName sceneName)
        {
            return $"{SCENE_NAME_PREFIX}_{sceneName.ToString()}";
        }
    }
}
