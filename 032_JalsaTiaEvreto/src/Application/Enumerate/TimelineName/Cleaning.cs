/*
 * Cleaning scene timelines, Show and Clear, like Attendant, Handling and Pilot.
 */
namespace JalsaTia.Evreto.Application.Enumerate { public static partial class TimelineName
{
  public enum Cleaning
  {
    Show,
    Clear
  }
} }
