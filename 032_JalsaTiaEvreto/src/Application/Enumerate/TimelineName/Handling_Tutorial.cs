namespace JalsaTia.Evreto.Application.Enumerate.TimelineName
{
  /// <summary>
  /// Timelines for the Handling tutorial overlay.
  /// </summary>
  public enum Handling_Tutorial
  {
    Show,
    Hide
  }
}
