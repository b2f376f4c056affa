/*
 * Finish scene's only timeline is Wait, the one scene enum without Show.
 */
namespace JalsaTia.Evreto.Application.Enumerate { public static partial class TimelineName
{
  public enum Finish
  {
    Wait
  }
} }
