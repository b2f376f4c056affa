using System;
using UniRx;

namespace CAFU.WebCam.Presentation.Presenter
{
    /// <summary>Emits each time the camera is made ready.</summary>
    public interface IInitializeWebCamTrigger
    {
        IObservable<Unit> TriggerAsObservable();
    }
}
