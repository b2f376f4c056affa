/*
 * Two glass variants passed with a GenderType to IAvatarRepository.GetGlassSprite.
 */
namespace JalsaTia.Evreto.Application.Enumerate
{
  public enum GlassType
  {
    Normal,
    SunGlass
  }
}
