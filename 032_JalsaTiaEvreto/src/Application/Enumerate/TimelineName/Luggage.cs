/*
 * Luggage scene timelines; unlike Cleaning and Handling it has Hide, not Clear.
 */
namespace JalsaTia.Evreto.Application.Enumerate { public static partial class TimelineName
{
  public enum Luggage
  {
    Show,
    Hide
  }
} }
