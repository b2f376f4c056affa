/*
 * Declares Luggage_Tutorial as a serializable, empty timeline entity whose generic TimelineEntity
 * base is closed over TimelineName.Luggage_Tutorial.
 */
namespace JalsaTia.Evreto.Data.Entity
{
  using Application.Enumerate;
  using CAFU.Timeline.Data.Entity;
  using System;

  public static partial class TimelineEntity {
  [Serializable]
  public class Luggage_Tutorial : TimelineEntity<TimelineName.Luggage_Tutorial>
  {
  }
} }
