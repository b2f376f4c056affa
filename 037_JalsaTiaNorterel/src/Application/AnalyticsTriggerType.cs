/*
 * Enumerates triggers an analytics event can carry; None is zero and so the default.
 */
namespace JalsaTia.Norterel.Application
{
    public enum AnalyticsTriggerType
    {
        None,
        Next,
        Pause,
        Back,
        Skip,
        Tounyu,
        Miso,
        Back_Android,
        Start,
        Close,
        Parent
    }
}
