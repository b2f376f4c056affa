/*
 * Declares Handling_Tutorial as a serializable, empty timeline entity whose generic TimelineEntity
 * base is closed over TimelineName.Handling_Tutorial.
 */
namespace JalsaTia.Evreto.Data.Entity
{
  using Application.Enumerate;
  using CAFU.Timeline.Data.Entity;
  using System;

  public static partial class TimelineEntity {
  [Serializable]
  public class Handling_Tutorial : TimelineEntity<TimelineName.Handling_Tutorial>
  {
  }
} }
