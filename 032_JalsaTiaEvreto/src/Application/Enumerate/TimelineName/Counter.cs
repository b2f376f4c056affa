/*
 * Counter scene timeline enum with a single Show member.
 */
namespace JalsaTia.Evreto.Application.Enumerate { public static partial class TimelineName
{
  public enum Counter
  {
    Show
  }
} }
