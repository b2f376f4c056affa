namespace CAFU.Core.UserInterface.Presentation.View { }
