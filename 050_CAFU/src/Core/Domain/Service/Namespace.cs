namespace CAFU.Core.Domain.Service { }
