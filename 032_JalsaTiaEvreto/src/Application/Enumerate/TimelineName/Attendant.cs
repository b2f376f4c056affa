/*
 * Attendant scene timelines, Show and Clear, inside the partial TimelineName class.
 */
namespace JalsaTia.Evreto.Application.Enumerate { public static partial class TimelineName
{
  public enum Attendant
  {
    Show,
    Clear
  }
} }
