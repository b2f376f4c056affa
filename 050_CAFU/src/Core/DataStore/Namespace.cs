namespace CAFU.Core.DataStore { }
