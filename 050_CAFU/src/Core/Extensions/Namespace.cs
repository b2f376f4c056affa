namespace CAFU.Core.Extensions { }
