namespace CAFU.Core.Domain.LifeCycle { }
