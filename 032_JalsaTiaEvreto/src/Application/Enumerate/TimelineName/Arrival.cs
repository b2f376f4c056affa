/*
 * One of TimelineName's per-scene enums; Arrival has only Show.
 */
namespace JalsaTia.Evreto.Application.Enumerate { public static partial class TimelineName
{
  public enum Arrival
  {
    Show
  }
} }
