/*
 * Launcher scene controller whose behaviour comes entirely from the CAFU routing launcher base,
 * typed with SceneName.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using JalsaTia.Soltadex.Application.Enumerates;
using CAFU.Routing.Presentation.View.Launcher;

namespace JalsaTia.Soltadex.Presentation.Prototype.View.Launcher
{
    public class Controller : Controller<SceneName>
    {
    }
}
