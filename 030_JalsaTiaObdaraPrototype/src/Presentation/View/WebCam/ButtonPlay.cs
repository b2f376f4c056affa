/*
 * A UI element that emits a Unit on every pointer press. It serves as the library's play trigger
 * and fires on pointer down.
 */
using CAFU.Core.Presentation.View;
using CAFU.WebCam.Presentation.Presenter;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;

namespace JalsaTia.Obdara.Prototype.Presentation.View.WebCam
{
    public class ButtonPlay : UIBehaviour, IPlayWebCamTrigger, IView
    {
        public IObservable<Unit> TriggerAsObservable()
        {
            return this.OnPointerDownAsObservable().AsUnitObservable();
        }
    }
}
