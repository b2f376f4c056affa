// Stand-in for Unity's UnityEngine.SceneManagement.SceneUtility: the scenes known to the stand-in are its build settings.
namespace UnityEngine.SceneManagement
{
    public static class SceneUtility
    {
        public static string GetScenePathByBuildIndex(int buildIndex) =>
            SceneManager.BuildSceneName(buildIndex) is string name ? $"Assets/Scenes/{name}.unity" : string.Empty;
    }
}
