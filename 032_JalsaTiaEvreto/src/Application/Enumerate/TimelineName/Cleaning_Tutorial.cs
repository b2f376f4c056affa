/*
 * Show and Hide timelines for the Cleaning tutorial scene.
 */
namespace JalsaTia.Evreto.Application.Enumerate { public static partial class TimelineName
{
  public enum Cleaning_Tutorial
  {
    Show,
    Hide
  }
} }
