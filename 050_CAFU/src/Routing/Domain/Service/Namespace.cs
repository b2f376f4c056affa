namespace CAFU.Routing.Domain.Service { }
