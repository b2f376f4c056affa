using System;
using UniRx;

namespace CAFU.WebCam.Presentation.Presenter
{
    /// <summary>Emits each time the camera starts showing.</summary>
    public interface IPlayWebCamTrigger
    {
        IObservable<Unit> TriggerAsObservable();
    }
}
