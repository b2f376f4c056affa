/*
 * Launcher controller for this game's SceneName values, adding nothing to its base class.
 */
using CAFU.Routing.Presentation.View;
using JalsaTia.Renbevia.Application.Enumerates;

namespace JalsaTia.Renbevia.Presentation.View.Launcher
{
	public class Controller : CAFU.Routing.Presentation.View.Launcher.Controller<SceneName>
	{
	}
}
