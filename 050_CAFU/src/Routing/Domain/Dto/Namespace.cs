namespace CAFU.Routing.Domain.Dto { }
