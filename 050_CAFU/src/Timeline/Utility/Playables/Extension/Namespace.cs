namespace CAFU.Timeline.Utility.Playables.Extension { }
