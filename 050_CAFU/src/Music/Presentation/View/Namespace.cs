namespace CAFU.Music.Presentation.View { }
