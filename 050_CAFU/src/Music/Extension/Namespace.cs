namespace CAFU.Music.Extension { }
