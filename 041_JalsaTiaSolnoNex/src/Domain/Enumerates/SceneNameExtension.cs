using JalsaTia.SolnoNex.Domain.Enumerates;

namespace JalsaTia.SolnoNex.Domain.Enumerates
{
    public static class SceneNameExtension
    {
        private const string SCENE_NAME_PREFIX = "SolnoNex";
        
        /// <summary>
        /// プレフィックス付きのフルネームのシーン名を返却
        /// </summary>
        public static string GetFullQualifiedSceneName(this SceneName sceneName)
        {
            // For example, SceneName.PourMilk gives "SolnoNex_PourMilk", which must match the
            // scene name in the build.
            return $"{SCENE_NAME_PREFIX}_{sceneName.ToString()}";
        }
    }
}
