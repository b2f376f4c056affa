namespace CAFU.Timeline.Presentation.View { }
