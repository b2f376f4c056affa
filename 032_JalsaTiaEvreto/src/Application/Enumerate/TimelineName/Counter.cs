namespace JalsaTia.Evreto.Application.Enumerate.TimelineName
{
  /// <summary>
  /// Timeline names for the Counter scene.
  /// </summary>
  public enum Counter
  {
    Show
  }
}
