using CAFU.Routing.Presentation.View.Launcher;
using JalsaTia.Torvivan.Domain.Enumerates;

namespace JalsaTia.Torvivan.Presentation.View.Launcher
{
    // ---

    public class Controller : Controller<SceneName>
    {
    }

    // ---
}
