namespace CAFU.Music.Utility { }
