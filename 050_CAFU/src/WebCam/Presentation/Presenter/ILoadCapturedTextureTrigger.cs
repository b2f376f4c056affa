using System;
using UniRx;

namespace CAFU.WebCam.Presentation.Presenter
{
    /// <summary>Emits each time the saved frame is loaded.</summary>
    public interface ILoadCapturedTextureTrigger
    {
        IObservable<Unit> TriggerAsObservable();
    }
}
