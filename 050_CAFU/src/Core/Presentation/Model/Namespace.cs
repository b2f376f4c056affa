namespace CAFU.Core.Presentation.Model { }
