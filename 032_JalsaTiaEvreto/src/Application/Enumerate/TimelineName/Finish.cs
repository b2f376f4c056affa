namespace JalsaTia.Evreto.Application.Enumerate.TimelineName
{
  /// <summary>
  /// Finish has one timeline, Wait.
  /// </summary>
  public enum Finish
  {
    Wait
  }
}
