/*
 * Result scene timelines: Show and Hide, plus Score and NewRecord.
 */
namespace JalsaTia.Evreto.Application.Enumerate { public static partial class TimelineName
{
  public enum Result
  {
    Show,
    Hide,
    Score,
    NewRecord
  }
} }
