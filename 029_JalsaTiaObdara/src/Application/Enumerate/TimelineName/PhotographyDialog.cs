namespace JalsaTia.Obdara.Application.Enumerate.TimelineName
{
    public enum PhotographyDialog
    {
        /// <summary>
        /// Timeline names for this scene.
        /// </summary>
        Show,
        Hide,
    }
}
