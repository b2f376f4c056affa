namespace CAFU.Timeline.Presentation.Controller { }
