/*
 * Pilot scene timelines, Show and Clear.
 */
namespace JalsaTia.Evreto.Application.Enumerate { public static partial class TimelineName
{
  public enum Pilot
  {
    Show,
    Clear
  }
} }
