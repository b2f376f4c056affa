/*
 * Scene controller for the transmission result screen, binding it to its presenter; after the base
 * start it activates the shared EventActivator instance.
 */
using CAFU.Core.Presentation.View;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Domain.Model;
using JalsaTia.Renbevia.Presentation.Presenter;
using UnityModule;
using UnityEngine;

namespace JalsaTia.Renbevia.Presentation.View.TransmissionGasResult
{
    public class Controller : Controller<Controller, TransmissionGasResultPresenter, TransmissionGasResultPresenter.Factory>
    {
        protected override void Start()
        {
            base.Start();
            EventActivator.Instance.Activate();
        }
    }
}
