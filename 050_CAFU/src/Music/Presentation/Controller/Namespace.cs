namespace CAFU.Music.Presentation.Controller { }
