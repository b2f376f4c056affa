namespace JalsaTia.Evreto.Application.Enumerate.TimelineName
{
  /// <summary>
  /// Timelines for the Cleaning tutorial overlay.
  /// </summary>
  public enum Cleaning_Tutorial
  {
    Show,
    Hide
  }
}
