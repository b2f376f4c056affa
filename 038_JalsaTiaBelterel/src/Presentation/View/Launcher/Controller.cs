using CAFU.Routing.Presentation.View;
using JalsaTia.Belterel.Application.Enumerate;

namespace JalsaTia.Belterel.Presentation.View.Launcher
{
    /// <summary>
    /// ランチャー
    /// </summary>
    public class Controller : CAFU.Routing.Presentation.View.Launcher.Controller<SceneName>
    {
    }
}
