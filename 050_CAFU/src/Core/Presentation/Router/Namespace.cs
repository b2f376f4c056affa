namespace CAFU.Core.Presentation.Router { }
