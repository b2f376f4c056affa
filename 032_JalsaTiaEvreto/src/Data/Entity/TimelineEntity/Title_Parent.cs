/*
 * Declares the Title_Parent timeline entity as a serializable, empty subclass that closes the
 * generic TimelineEntity base over TimelineName.Title_Parent.
 */
namespace JalsaTia.Evreto.Data.Entity
{
  using Application.Enumerate;
  using CAFU.Timeline.Data.Entity;
  using System;

  public static partial class TimelineEntity {
  [Serializable]
  public class Title_Parent : TimelineEntity<TimelineName.Title_Parent>
  {
  }
} }
