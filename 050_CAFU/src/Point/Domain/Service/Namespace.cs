namespace CAFU.Point.Domain.Service { }
