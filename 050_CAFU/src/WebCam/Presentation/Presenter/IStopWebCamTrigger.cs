using System;
using UniRx;

namespace CAFU.WebCam.Presentation.Presenter
{
    /// <summary>Emits each time the camera stops.</summary>
    public interface IStopWebCamTrigger
    {
        IObservable<Unit> TriggerAsObservable();
    }
}
