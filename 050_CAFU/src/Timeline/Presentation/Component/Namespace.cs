namespace CAFU.Timeline.Presentation.Component { }
