namespace CAFU.Routing.Presentation.Dto { }
