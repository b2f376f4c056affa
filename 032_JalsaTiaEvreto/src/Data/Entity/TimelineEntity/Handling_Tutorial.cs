namespace JalsaTia.Evreto.Data.Entity.TimelineEntity
{
  using Application.Enumerate;
  using CAFU.Timeline.Data.Entity;
  using System;

  /// <summary>
  /// Binds the handling tutorial to its own timeline name, separate from the normal handling scene.
  /// </summary>
  [Serializable]
  public class Handling_Tutorial : TimelineEntity<TimelineName.Handling_Tutorial>
  {
  }
}
