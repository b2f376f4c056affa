namespace CAFU.Point.Domain.Repository { }
