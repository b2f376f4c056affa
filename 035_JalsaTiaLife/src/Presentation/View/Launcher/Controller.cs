/*
 * Launcher controller typed by the Life scene-name enumeration; it adds no behaviour of its own.
 */
using CAFU.Core.Presentation.View;
using CAFU.Routing.Presentation.View.Launcher;

namespace JalsaTia.Life.Presentation.View.Launcher
{
    public class Controller : Controller<Application.Enumerate.SceneName>
    {
    }
}
