namespace CAFU.Core.UI { }
