namespace CAFU.Core.Presentation.View.Model { }
