/*
 * Binds the generic routing launcher controller to this app's SceneName enumeration and adds
 * nothing of its own.
 */
using CAFU.Routing.Presentation.View.Launcher;
using JalsaTia.SolraRio.Domain.Enumerates;


namespace JalsaTia.SolraRio.Presentation.View.Launcher
{
    public class Controller : Controller<SceneName>
    {

    }
}
