namespace JalsaTia.Solbevio.Application.Enumerates
{
    /// <summary>
    /// Play order positions, as the int that GetCurrentOrder returns.
    /// </summary>
    public static class PlayerOrder
    {
        public const int First = 0, Second = 1, Third = 2;
    }
}
