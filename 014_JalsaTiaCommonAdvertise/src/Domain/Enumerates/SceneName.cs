namespace JalsaTia.Common.Advertise.Domain.Enumerates
{
    /// <summary>
    /// Scene名
    /// </summary>
    public enum SceneName
    {
        /// <summary>
        /// The advertise scene.
        /// </summary>
        Advertise,
        Menu,
        Title,
        Pavilion_Common
    }
}
