namespace JalsaTia.Evreto.Data.Entity.TimelineEntity
{
  using Application.Enumerate;
  using CAFU.Timeline.Data.Entity;
  using System;

  /// <summary>
  /// Binds the title scene to its timeline name. The class has no body of its own.
  /// </summary>
  [Serializable]
  public class Title : TimelineEntity<TimelineName.Title>
  {
  }
}
