/*
 * A UI element that emits a Unit on every pointer press. It supplies the library's capture trigger
 * and fires on pointer down rather than on click.
 */
using CAFU.Core.Presentation.View;
using CAFU.WebCam.Presentation.Presenter;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;

namespace JalsaTia.Obdara.Prototype.Presentation.View.WebCam
{
    public class ButtonCapture : UIBehaviour, ICaptureWebCamTrigger, IView
    {
        public IObservable<Unit> TriggerAsObservable()
        {
            return this.OnPointerDownAsObservable().AsUnitObservable();
        }
    }
}
