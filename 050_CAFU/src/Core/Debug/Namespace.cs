namespace CAFU.Core.Debug { }
