/*
 * Declares Cleaning_Tutorial as a serializable, empty timeline entity whose generic TimelineEntity
 * base is closed over TimelineName.Cleaning_Tutorial.
 */
namespace JalsaTia.Evreto.Data.Entity
{
  using Application.Enumerate;
  using CAFU.Timeline.Data.Entity;
  using System;

  public static partial class TimelineEntity {
  [Serializable]
  public class Cleaning_Tutorial : TimelineEntity<TimelineName.Cleaning_Tutorial>
  {
  }
} }
