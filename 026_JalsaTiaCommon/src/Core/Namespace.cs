namespace JalsaTia.Common.Core.Presentation.Presenter { }
namespace JalsaTia.Common.Core.Presentation.View { }
