namespace JalsaTia.Obdara.Application.Enumerate.TimelineName
{
    public enum TitleParent
    {
        /// <summary>
        /// The end of Hide unloads the parents' scene.
        /// </summary>
        Show,
        Hide,
    }
}
