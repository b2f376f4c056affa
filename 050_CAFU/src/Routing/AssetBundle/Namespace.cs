namespace CAFU.Routing.AssetBundle { }
