/*
 * Analytics event kinds: Show has value 0 and Tap has 1.
 */
namespace JalsaTia.Renbevia.Application.Enumerates
{
    public enum AnalyticsEventType
    {
        Show,
        Tap,
    }
}
