namespace CAFU.Timer.Presentation.Utility { }
