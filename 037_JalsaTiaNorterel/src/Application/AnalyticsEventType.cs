/*
 * Enumerates two analytics event kinds, a screen shown and a tap.
 */
namespace JalsaTia.Norterel.Application
{
    public enum AnalyticsEventType
    {
        Show,
        Tap
    }
}
