namespace CAFU.Routing.Presentation.ViewModel { }
