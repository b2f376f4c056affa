/*
 * Binds the routing launcher controller to this game's SceneName enumeration.
 */
using CAFU.Routing.Presentation.View.Launcher;
using JalsaTia.Galrodex.Domain.Enumerates;

namespace JalsaTia.Galrodex.Presentation.View.Launcher
{
    public class Controller : Controller<SceneName>
    {
    }
}
