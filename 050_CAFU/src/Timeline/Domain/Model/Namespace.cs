namespace CAFU.Timeline.Domain.Model { }
