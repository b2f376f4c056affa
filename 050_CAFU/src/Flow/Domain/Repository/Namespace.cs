namespace CAFU.Flow.Domain.Repository { }
