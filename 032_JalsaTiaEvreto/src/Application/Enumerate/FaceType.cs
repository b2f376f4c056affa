/*
 * Four face variants, paired with a GenderType in IAvatarRepository.GetFaceSprite.
 */
namespace JalsaTia.Evreto.Application.Enumerate
{
  public enum FaceType
  {
    Normal,
    Bad,
    Good,
    Miss
  }
}
