namespace JalsaTia.Evreto.Application.Enumerate.TimelineName
{
  /// <summary>
  /// Timeline names for the Title scene.
  /// </summary>
  public enum Title
  {
    Show
  }
}
