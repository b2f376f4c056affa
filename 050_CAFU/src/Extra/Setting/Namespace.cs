namespace CAFU.Extra.Setting { }
