namespace CAFU.Timeline.Utility { }
