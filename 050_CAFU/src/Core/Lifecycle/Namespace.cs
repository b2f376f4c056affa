namespace CAFU.Core.Lifecycle { }
