namespace JalsaTia.Common.Advertise.Domain.Enumerates
{
    /// <summary>
    /// Scene名
    /// </summary>
    public enum SceneName
    {
        /// <summary>
        /// The only scene name in this module.
        /// </summary>
        Advertise,
        Menu,
        Title
    }
}
