/*
 * Three horizontal slots for soybean screening; Left is zero and the default.
 */
namespace JalsaTia.Norterel.Application
{
    public enum SoybeanScreeningPosition
    {
        Left,
        Center,
        Right
    }
}
