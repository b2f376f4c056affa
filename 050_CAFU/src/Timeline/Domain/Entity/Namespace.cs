namespace CAFU.Timeline.Domain.Entity { }
