/*
 * Launcher controller; all of its behaviour comes from the base Controller over SceneName.
 */
using CAFU.Routing.Presentation.View.Launcher;
using JalsaTia.Torralia.Application.Enumerate;

namespace JalsaTia.Torralia.Presentation.View.Launcher
{
    public class Controller : Controller<SceneName>
    {
    }
}
