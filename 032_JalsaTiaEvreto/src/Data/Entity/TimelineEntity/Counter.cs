namespace JalsaTia.Evreto.Data.Entity.TimelineEntity
{
  using Application.Enumerate;
  using CAFU.Timeline.Data.Entity;
  using System;

  /// <summary>
  /// Binds the counter scene, where passengers queue, to its timeline name.
  /// </summary>
  [Serializable]
  public class Counter : TimelineEntity<TimelineName.Counter>
  {
  }
}
