/*
 * Show and Hide timelines for the Title_Parent scene.
 */
namespace JalsaTia.Evreto.Application.Enumerate { public static partial class TimelineName
{
  public enum Title_Parent
  {
    Show,
    Hide
  }
} }
