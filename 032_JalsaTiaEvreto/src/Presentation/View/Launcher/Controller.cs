/*
 * Launcher controller keyed by the SceneName enum; all behaviour comes from the base class.
 */
using JalsaTia.Evreto.Application.Enumerate;
using CAFU.Routing.Presentation.View.Launcher;

namespace JalsaTia.Evreto.Presentation.View.Launcher
{
    public class Controller : Controller<SceneName>
    {
    }
}
