/*
 * Launcher scene controller whose behaviour comes wholly from the routing library's generic
 * Controller, bound here to this program's SceneName enum.
 */
using CAFU.Routing.Presentation.View.Launcher;
using JalsaTia.Velnedex.Domain.Enumerates;
using JalsaTia.Velnedex.Domain.Model;
using JalsaTia.Velnedex.Domain.State;
using JalsaTia.Velnedex.Presentation.Presenter.Launcher;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.U2D;

namespace JalsaTia.Velnedex.Presentation.View.Launcher
{
    public class Controller : Controller<SceneName>
    {
    }
}
