/*
 * Three game kinds; default(GameType) is Cleaning.
 */
namespace JalsaTia.Evreto.Application.Enumerate
{
  public enum GameType
  {
    Cleaning,
    Luggage,
    Handling
  }
}
