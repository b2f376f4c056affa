namespace CAFU.Core.Common { }
