/*
 * Builds a full scene name from an enum member by prefixing "Life" and an underscore, so a member
 * named Title would become "Life_Title".
 */
namespace JalsaTia.Life.Application.Enumerate
{
    public static class SceneNameExtension
    {
        private const string SCENE_NAME_PREFIX = "Life";
        public static string GetFullQualifiedSceneName(this SceneName sceneName)
        {
            return string.Format(
                "{0}_{1}",
                SCENE_NAME_PREFIX,
                sceneName.ToString()
            );
        }
    }
}
