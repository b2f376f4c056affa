/*
 * The four avatar kinds; IAvatarModel carries one alongside its timeline names.
 */
namespace JalsaTia.Obdara.Application.Enumerate
{
    public enum AvatarType
    {
        FatherAndGirl,
        Man,
        MotherAndBoy,
        Woman,
    }
}
