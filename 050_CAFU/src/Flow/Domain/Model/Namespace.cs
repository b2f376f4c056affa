namespace CAFU.Flow.Domain.Model { }
