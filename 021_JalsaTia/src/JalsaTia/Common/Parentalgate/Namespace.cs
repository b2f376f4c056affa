namespace JalsaTia.Common.Parentalgate.Presentation.Presenter { }
namespace JalsaTia.Common.Parentalgate.Utility { }
