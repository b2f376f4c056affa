namespace CAFU.Core.Presentation.View.Ui.GenericInput { }
