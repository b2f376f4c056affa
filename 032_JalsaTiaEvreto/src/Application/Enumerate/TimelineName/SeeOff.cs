namespace JalsaTia.Evreto.Application.Enumerate.TimelineName
{
  /// <summary>
  /// Timeline names for the SeeOff scene.
  /// </summary>
  public enum SeeOff
  {
    Show
  }
}
