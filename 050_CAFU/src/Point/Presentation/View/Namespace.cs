namespace CAFU.Point.Presentation.View { }
