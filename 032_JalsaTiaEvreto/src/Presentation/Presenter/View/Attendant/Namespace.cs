namespace JalsaTia.Evreto.Presentation.Presenter.View.Attendant { }
