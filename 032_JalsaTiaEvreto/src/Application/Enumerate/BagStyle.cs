/*
 * Three bag layouts; IBagEntity and IBagModel each carry one beside a BagType.
 */
namespace JalsaTia.Evreto.Application.Enumerate
{
  public enum BagStyle
  {
    Vertical,
    Horizontal,
    Classic
  }
}
