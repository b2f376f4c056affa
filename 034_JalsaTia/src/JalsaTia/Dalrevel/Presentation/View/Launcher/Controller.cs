using UnityEngine;
using CAFU.Core.Presentation.View;
using CAFU.Core.Presentation.Presenter;
using CAFU.Routing.Presentation.View.Launcher;
using JalsaTia.Dalrevel.Application.Enumerate;
using JalsaTia.Dalrevel.Presentation.Presenter;


namespace JalsaTia.Dalrevel.Presentation.View.Launcher
{
    /// <summary>
    /// [instance] launcher
    /// <summary>
    public class Controller : Controller<SceneName> 
    {

    }
}
