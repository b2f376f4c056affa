/*
 * Declares the Title timeline entity as a serializable, empty subclass that closes the generic
 * TimelineEntity base over TimelineName.Title.
 */
namespace JalsaTia.Evreto.Data.Entity
{
  using Application.Enumerate;
  using CAFU.Timeline.Data.Entity;
  using System;

  public static partial class TimelineEntity {
  [Serializable]
  public class Title : TimelineEntity<TimelineName.Title>
  {
  }
} }
