/*
 * Show and Hide timelines for the Luggage tutorial.
 */
namespace JalsaTia.Evreto.Application.Enumerate { public static partial class TimelineName
{
  public enum Luggage_Tutorial
  {
    Show,
    Hide
  }
} }
