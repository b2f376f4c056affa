using System;
using UniRx;

namespace CAFU.WebCam.Presentation.Presenter
{
    /// <summary>Emits each time the captured frame is saved.</summary>
    public interface ISaveCapturedTextureTrigger
    {
        IObservable<Unit> TriggerAsObservable();
    }
}
