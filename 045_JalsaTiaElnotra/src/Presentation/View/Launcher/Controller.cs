/*
 * Launcher controller: the routing library's generic Controller typed with SceneName.
 */
using CAFU.Routing.Presentation.View.Launcher;
using JalsaTia.Elnotra.Domain.Enumerates;

namespace JalsaTia.Elnotra.Presentation.View.Launcher {
    public class Controller : Controller<SceneName> {
    }
}
