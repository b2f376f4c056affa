namespace CAFU.Core.Presentation.View.Bridge { }
