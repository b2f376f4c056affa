namespace CAFU.Core.Domain.Entity { }
