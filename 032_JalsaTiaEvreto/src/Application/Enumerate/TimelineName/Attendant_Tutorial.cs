namespace JalsaTia.Evreto.Application.Enumerate.TimelineName
{
  /// <summary>
  /// Tutorial timelines use Show and Hide, as the tutorial is opened and then closed.
  /// </summary>
  public enum Attendant_Tutorial
  {
    Show,
    Hide
  }
}
