namespace JalsaTia.Evreto.Data.Entity.TimelineEntity
{
  using Application.Enumerate;
  using CAFU.Timeline.Data.Entity;
  using System;

  /// <summary>
  /// Binds the result scene to its timeline name. The class has no body of its own.
  /// </summary>
  [Serializable]
  public class Result : TimelineEntity<TimelineName.Result>
  {
  }
}
