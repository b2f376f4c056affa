/*
 * Lists seven avatar kinds, numbered 0 to 6 in declaration order.
 */
namespace JalsaTia.Evreto.Application.Enumerate
{
  public enum AvatarType
  {
    Suit,
    Outdoor,
    Casual,
    Holiday,
    Old,
    Stylish,
    Rock
  }
}
