namespace CAFU.Core.DependencyInjection { }
