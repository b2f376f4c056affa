namespace JalsaTia.Evreto.Application.Enumerate.TimelineName
{
  /// <summary>
  /// Timelines for the Cleaning scene.
  /// </summary>
  public enum Cleaning
  {
    Show,
    Clear
  }
}
