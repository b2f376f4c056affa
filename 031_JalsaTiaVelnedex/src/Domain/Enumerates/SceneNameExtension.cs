using UnityEngine;

namespace JalsaTia.Velnedex.Domain.Enumerates
{
    public static class SceneNameExtension
    {
        private const string SCENE_NAME_PREFIX = "Velnedex";
        
        /// <summary>
        /// Example: a SceneName value Workshop becomes "Velnedex_Workshop".
        /// </summary>
        public static string GetFullQualifiedSceneName(this SceneName sceneName)
        {
            return $"{SCENE_NAME_PREFIX}_{sceneName.ToString()}";
        }
    }
}
