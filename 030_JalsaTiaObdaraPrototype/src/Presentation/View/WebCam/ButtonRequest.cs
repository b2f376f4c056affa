/*
 * A UI element that emits a permission request on each pointer click. Unlike the webcam buttons,
 * it needs both press and release.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Obdara.Prototype.Presentation.Presenter;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;

namespace JalsaTia.Obdara.Prototype.Presentation.View.WebCam
{
    public class ButtonRequest : UIBehaviour, IPermissionRequestSender, IView
    {
        public IObservable<Unit> RequestAsObservable()
        {
            return this.OnPointerClickAsObservable().AsUnitObservable();
        }
    }
}
