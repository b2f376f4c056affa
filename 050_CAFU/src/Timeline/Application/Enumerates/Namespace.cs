namespace CAFU.Timeline.Application.Enumerates { }
