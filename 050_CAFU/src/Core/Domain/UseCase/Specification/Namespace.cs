namespace CAFU.Core.Domain.UseCase.Specification { }
