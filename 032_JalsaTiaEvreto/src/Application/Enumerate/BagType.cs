/*
 * Nine bag variants in three groups of three, each group's names starting with a BagStyle member.
 */
namespace JalsaTia.Evreto.Application.Enumerate
{
  public enum BagType
  {
    VerticalBlue,
    VertialcPink,
    VerticalPurple,
    HorizontalLightBlue,
    HorizontalGreen,
    HorizontalLightGreen,
    ClassicRed,
    ClassicBrown,
    ClassicLightBrown
  }
}
