namespace CAFU.Routing.Presentation.Presenter { }
