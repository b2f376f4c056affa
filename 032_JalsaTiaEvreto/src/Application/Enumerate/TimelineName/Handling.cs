namespace JalsaTia.Evreto.Application.Enumerate.TimelineName
{
  /// <summary>
  /// Timelines for the Handling scene.
  /// </summary>
  public enum Handling
  {
    Show,
    Clear
  }
}
