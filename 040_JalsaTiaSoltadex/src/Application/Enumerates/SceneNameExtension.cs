namespace JalsaTia.Soltadex.Application.Enumerates
{
    public static class SceneNameExtension
    {
        private const string SCENE_NAME_PREFIX = "Soltadex";

        public static string GetFullQualifiedSceneName(this SceneName sceneName)
        {
            // Scene names take the form "Soltadex_<enum name>", so every SceneName member must
            // match a scene with that name.
            return string.Format("{0}_{1}", SCENE_NAME_PREFIX, sceneName.ToString());
        }
    }
}
