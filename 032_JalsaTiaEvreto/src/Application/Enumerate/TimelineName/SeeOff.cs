/*
 * SeeOff scene timeline enum, holding only Show.
 */
namespace JalsaTia.Evreto.Application.Enumerate { public static partial class TimelineName
{
  public enum SeeOff
  {
    Show
  }
} }
