using System;
using UniRx;

namespace CAFU.WebCam.Presentation.Presenter
{
    /// <summary>Emits each time the camera's frame is captured.</summary>
    public interface ICaptureWebCamTrigger
    {
        IObservable<Unit> TriggerAsObservable();
    }
}
