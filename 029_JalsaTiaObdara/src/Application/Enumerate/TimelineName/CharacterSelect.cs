namespace JalsaTia.Obdara.Application.Enumerate.TimelineName
{
    public enum CharacterSelect
    {
        /// <summary>
        /// Timeline names in the CharacterSelect scene.
        /// </summary>
        Show,
    }
}
