namespace CAFU.Domain.Repository { }
