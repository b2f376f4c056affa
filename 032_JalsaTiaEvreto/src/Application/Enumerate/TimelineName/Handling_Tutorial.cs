/*
 * Show and Hide timelines for the Handling tutorial.
 */
namespace JalsaTia.Evreto.Application.Enumerate { public static partial class TimelineName
{
  public enum Handling_Tutorial
  {
    Show,
    Hide
  }
} }
