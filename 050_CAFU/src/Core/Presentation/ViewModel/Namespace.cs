namespace CAFU.Core.Presentation.ViewModel { }
