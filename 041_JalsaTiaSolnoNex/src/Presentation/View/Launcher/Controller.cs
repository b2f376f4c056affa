/*
 * Launcher scene controller; all routing behaviour comes from the generic base, keyed by
 * SceneName.
 */
using CAFU.Routing.Domain.Model;
using JalsaTia.SolnoNex.Domain.Enumerates;

namespace JalsaTia.SolnoNex.Presentation.View.Launcher {

    public class Controller : CAFU.Routing.Presentation.View.Launcher.Controller<SceneName> {

    }

}
