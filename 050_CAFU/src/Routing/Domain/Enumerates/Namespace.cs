namespace CAFU.Routing.Domain.Enumerates { }
