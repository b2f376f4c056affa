namespace CAFU.Flow.Application.UseCase { }
