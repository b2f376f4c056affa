/*
 * Names music tracks; the title Controller plays Main when the title starts.
 */
namespace JalsaTia.Norterel.Application
{
    public enum MusicName
    {
        Main,
        Explain,
        SoybeanScreening,
        Centrifugation,
        MaltCatch,
        Result,
    }
}
