/*
 * Flight timelines: a plain Show and six Show_ variants; ILandmarkModel stores one as its
 * TimelineName.
 */
namespace JalsaTia.Evreto.Application.Enumerate { public static partial class TimelineName
{
  public enum Flight
  {
    Show,
    Show_Dolphin,
    Show_Temple,
    Show_Tutenkaku,
    Show_Dome,
    Show_Skytree,
    Show_Clock
  }
} }
