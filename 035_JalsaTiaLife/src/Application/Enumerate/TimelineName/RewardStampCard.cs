namespace JalsaTia.Life.Application.Enumerate.TimelineName
{
    /// <summary>
    /// Timeline names for the reward card, with a separate one for completion.
    /// </summary>
    public enum RewardStampCard
    {
        Show,
        ShowComplete
    }
}
