/*
 * Routing launcher controller specialised on SceneName, adding no members.
 */
using CAFU.Routing.Presentation.View.Launcher;
using JalsaTia.Obdara.Application.Enumerate;

namespace JalsaTia.Obdara.Presentation.View.Launcher
{
    public class Controller : Controller<SceneName>
    {
    }
}
