namespace JalsaTia.Evreto.Data.Entity.TimelineEntity
{
  using Application.Enumerate;
  using CAFU.Timeline.Data.Entity;
  using System;

  /// <summary>
  /// Binds the flight scene to its timeline name. LandmarkModel stores values of this timeline
  /// type.
  /// </summary>
  [Serializable]
  public class Flight : TimelineEntity<TimelineName.Flight>
  {
  }
}
