namespace JalsaTia.Common.Download.Domain {
    /// <summary>
    /// Scene name used to unload the download screen; it must match the scene's build name.
    /// </summary>
    public static class Constants {
        public const string SCENE_NAME = "Common_Download";
    }
}
