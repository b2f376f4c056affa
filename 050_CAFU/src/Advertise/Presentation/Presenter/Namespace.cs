namespace CAFU.Advertise.Presentation.Presenter { }
