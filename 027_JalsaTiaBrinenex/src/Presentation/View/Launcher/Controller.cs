/*
 * Binds the shared CAFU routing launcher to this game's SceneName enumeration and adds no
 * behaviour of its own.
 */
#pragma warning disable 1591

namespace JalsaTia.Brinenex.Presentation.View.Launcher
{
	using UnityEngine;
	using CAFU.Core.Presentation.View;
	using JalsaTia.Brinenex.Domain.Enumerates;

	public class Controller :
						CAFU.Routing.Presentation.View.Launcher.Controller<SceneName>
	{

	}
}
