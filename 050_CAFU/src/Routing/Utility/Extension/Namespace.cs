namespace CAFU.Routing.Utility.Extension { }
