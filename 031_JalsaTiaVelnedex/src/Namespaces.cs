namespace JalsaTia.Velnedex.Data.Repository { }
namespace JalsaTia.Velnedex.Domain.Repository { }
namespace JalsaTia.Velnedex.Domain.State { }
namespace JalsaTia.Velnedex.Presentation.Presenter.Index { }
namespace JalsaTia.Velnedex.Presentation.Presenter.Launcher { }
namespace JalsaTia.Velnedex.Utility.Presentation.View { }
// Unity's namespace, imported by Launcher/Controller and unused; an empty namespace in the stand-in assembly would not be seen here.
namespace UnityEngine.U2D { }
