namespace CAFU.Core.ObjectContainer.Domain.Entity { }
