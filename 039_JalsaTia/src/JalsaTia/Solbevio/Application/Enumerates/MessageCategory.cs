/*
 * Lists MessageCategory values: Default is 0 and Back is 1.
 */
namespace JalsaTia.Solbevio.Application.Enumerates
{
    public enum MessageCategory
    {
        Default = 0,
        Back = 1,
    }
}
