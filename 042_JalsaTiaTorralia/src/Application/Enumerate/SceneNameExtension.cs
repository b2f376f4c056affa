namespace JalsaTia.Torralia.Application.Enumerate
{
    /// <summary>
    ///     シーン名拡張
    /// </summary>
    public static class SceneNameExtension
    {
        private const string SCENE_NAME_PREFIX = "Torralia";

        public static string GetFullQualifiedSceneName(this SceneName sceneName)
        {
            // Joins the prefix and the enum member name with an underscore, so a member named Game
            // gives "Torralia_Game".
            return string.Format("{0}_{1}", SCENE_NAME_PREFIX, sceneName.ToString());
        }
    }
}
