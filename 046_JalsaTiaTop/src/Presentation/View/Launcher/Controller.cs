#region

using CAFU.Routing.Presentation.View.Launcher;
using JalsaTia.Top.Application.Enumerate;

#endregion

namespace JalsaTia.Top.Presentation.View.Launcher
{
    /// <inheritdoc />
    /// <summary>
    /// SplashRouterController
    /// </summary>
    public class Controller : Controller<SceneName>
    {
    }
}
