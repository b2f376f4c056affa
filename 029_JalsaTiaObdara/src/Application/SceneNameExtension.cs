using JalsaTia.Obdara.Application.Enumerate;

namespace JalsaTia.Obdara.Application
{
    public static class SceneNameExtension
    {
        /// <summary>シーン名の接頭文字</summary>
        private const string SCENE_NAME_PREFIX = "Obdara";

        /// <summary>
        /// フルのシーン名を取得
        /// </summary>
        public static string GetFullQualifiedSceneName(this SceneName sceneName)
        {
            // A value X yields "Obdara_X", so scene names must carry this prefix to match.
            return $"{SCENE_NAME_PREFIX}_{sceneName.ToString()}";
        }
    }
}
