/*
 * Names three music tracks; default is Main.
 */
namespace JalsaTia.Evreto.Application.Enumerate
{
  public enum MusicName
  {
    Main,
    Flight,
    GroundHandling
  }
}
