/*
 * Binds the shared launcher controller to this application's SceneName type.
 */
using JalsaTia.Norterel.Application;

namespace JalsaTia.Norterel.Presentation.Prototype.View.Launcher
{
    public class Controller : CAFU.Routing.Presentation.View.Launcher.Controller<SceneName>
    {
    }
}
