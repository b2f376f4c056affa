/*
 * Binds the routing launcher controller to this game's scene names.
 */
using CAFU.Routing.Presentation.View.Launcher;
using JalsaTia.Solbevio.Application.Enumerates;

namespace JalsaTia.Solbevio.Presentation.View.Launcher
{
	public class Controller : Controller<SceneName>
	{

	}
}
