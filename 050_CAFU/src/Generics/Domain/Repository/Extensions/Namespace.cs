namespace CAFU.Generics.Domain.Repository.Extensions { }
