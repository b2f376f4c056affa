/*
 * Tutorial timelines come as a Show and Hide pair, as here.
 */
namespace JalsaTia.Evreto.Application.Enumerate { public static partial class TimelineName
{
  public enum Attendant_Tutorial
  {
    Show,
    Hide
  }
} }
