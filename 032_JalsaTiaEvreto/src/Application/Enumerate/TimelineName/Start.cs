namespace JalsaTia.Evreto.Application.Enumerate.TimelineName
{
  /// <summary>
  /// Timeline names for the Start scene.
  /// </summary>
  public enum Start
  {
    Show
  }
}
