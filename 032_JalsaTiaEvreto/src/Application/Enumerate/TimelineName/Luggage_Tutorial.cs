namespace JalsaTia.Evreto.Application.Enumerate.TimelineName
{
  /// <summary>
  /// Timelines for the Luggage tutorial overlay.
  /// </summary>
  public enum Luggage_Tutorial
  {
    Show,
    Hide
  }
}
