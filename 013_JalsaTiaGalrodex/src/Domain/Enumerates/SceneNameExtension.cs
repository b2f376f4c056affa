namespace JalsaTia.Galrodex.Domain.Enumerates
{
    /// <summary>
    /// シーン名拡張クラス
    /// </summary>
    public static class SceneNameExtension
    {
        /// <summary>
        /// シーン名のプレフィックス
        /// </summary>
        const string SCENE_PROTOTYPE_NAME_PREFIX = "Galrodex_Prototype";

        /// <summary>
        /// シーンプレフィックス
        /// </summary>
        const string SCENE_NAME_PREFIX = "Galrodex";

        /// <summary>
        /// プロトタイプ用のシーン名を取得する
        /// </summary>
        /// <param name="sceneName">シーン名</param>
        /// <returns>プロトタイプシーン名</returns>
        public static string GetPrototypeSceneName(this SceneName sceneName)
        {
            // For example, a SceneName value Wrap gives "Galrodex_Prototype_Wrap". Renaming an
            // enum member renames the scene this looks up.
            return string.Format("{0}_{1}", SCENE_PROTOTYPE_NAME_PREFIX, sceneName.ToString());
        }

        /// <summary>
        /// フルネームシーンクラス
        /// </summary>
        /// <returns>フルネームシーンクラス</returns>
        public static string GetFullQualifiedSceneName(this SceneName sceneName)
        {
            // For example, Wrap gives "Galrodex_Wrap". The enum member names must match the scene
            // names in the build exactly.
            return string.Format("{0}_{1}", SCENE_NAME_PREFIX, sceneName.ToString());
        }
    }
}
