namespace JalsaTia.Velnedex.Data.Repository { }
namespace JalsaTia.Velnedex.Domain.Repository { }
namespace JalsaTia.Velnedex.Domain.State { }
namespace JalsaTia.Velnedex.Presentation.Presenter.Index { }
namespace JalsaTia.Velnedex.Presentation.Presenter.Launcher { }
namespace JalsaTia.Velnedex.Utility.Presentation.View { }
