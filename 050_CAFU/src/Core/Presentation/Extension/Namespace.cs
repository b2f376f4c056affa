namespace CAFU.Core.Presentation.Extension { }
