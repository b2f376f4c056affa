namespace JalsaTia.Elnotra.Domain.Enumerates
{
    /// <summary>
    /// シーン名拡張
    /// </summary>
    public static class SceneNameExtension
    {
        /// <summary>SceneNameのプレフィックス</summary>
        private const string SCENE_NAME_PREFIX = "Elnotra";

        /// <summary>
        /// 完全限定されたSCene名を取得
        /// </summary>
        /// <returns>完全限定されたSceneName</returns>
        public static string GetFullQualifiedSceneName(this SceneName sceneName)
        {
            // The prefix and enum name are joined with an underscore: an enum value named Foo
            // gives "Elnotra_Foo".
            return $"{SCENE_NAME_PREFIX}_{sceneName.ToString()}";
        }
    }
}
