/*
 * Two genders, the key for every IAvatarRepository lookup.
 */
namespace JalsaTia.Evreto.Application.Enumerate
{
  public enum GenderType
  {
    Male,
    Female
  }
}
