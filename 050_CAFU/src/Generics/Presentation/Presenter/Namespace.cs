namespace CAFU.Generics.Presentation.Presenter { }
