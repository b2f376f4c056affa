namespace CAFU.Flow.Domain.Service { }
