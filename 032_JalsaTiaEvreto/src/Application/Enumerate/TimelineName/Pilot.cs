namespace JalsaTia.Evreto.Application.Enumerate.TimelineName
{
  /// <summary>
  /// Timelines for the Pilot scene.
  /// </summary>
  public enum Pilot
  {
    Show,
    Clear
  }
}
