using System;
using System.Collections.Generic;
using System.Linq;
using CAFU.WebCam.Domain.Structure.Presentation;
using CAFU.WebCam.Presentation.Presenter;
using UniRx;
using UnityEngine;
using Zenject;

namespace CAFU.WebCam.Domain.UseCase
{
    /// <summary>
    /// Runs the device camera on its triggers: made ready, played, stopped and its frame captured,
    /// each told through WebCamEvents. The triggers are watched from the scene's initialization on.
    /// </summary>
    public class WebCamUseCase : IInitializable
    {
        [Inject] WebCamEvents Events { get; set; }
        [Inject] IEnumerable<IInitializeWebCamTrigger> InitializeTriggers { get; set; }
        [Inject] IEnumerable<IPlayWebCamTrigger> PlayTriggers { get; set; }
        [Inject] IEnumerable<IStopWebCamTrigger> StopTriggers { get; set; }
        [Inject] IEnumerable<ICaptureWebCamTrigger> CaptureTriggers { get; set; }

        WebCamTexture WebCamTexture { get; set; }

        public void Initialize()
        {
            InitializeTriggers.Select(x => x.TriggerAsObservable()).Merge().Subscribe(_ => Tell(Events.Initialize, () => WebCamTexture = new WebCamTexture()));
            PlayTriggers.Select(x => x.TriggerAsObservable()).Merge().Where(_ => WebCamTexture != null).Subscribe(_ => Play());
            StopTriggers.Select(x => x.TriggerAsObservable()).Merge().Where(_ => WebCamTexture != null).Subscribe(_ => Tell(Events.Stop, WebCamTexture.Stop));
            CaptureTriggers.Select(x => x.TriggerAsObservable()).Merge().Where(_ => WebCamTexture != null).Subscribe(_ => Capture());
        }

        void Play()
        {
            Tell(Events.Play, WebCamTexture.Play);
            Events.Render.Did(WebCamTexture);
            // A camera reports 16x16 until its first frame has come; its real size is told then.
            Observable.EveryUpdate().Select(_ => WebCamTexture).First(x => x.width > 16)
                .Subscribe(x => Events.ConfirmTextureSize.Did(new Vector2(x.width, x.height)));
        }

        void Capture()
        {
            Events.Capture.Will(null);
            var texture = new Texture2D(WebCamTexture.width, WebCamTexture.height);
            texture.SetPixels(WebCamTexture.GetPixels());
            texture.Apply();
            Events.Capture.Did(texture);
        }

        static void Tell(ExtraUniRx.TenseSubject<Unit> subject, Action action)
        {
            subject.Will(Unit.Default);
            action();
            subject.Did(Unit.Default);
        }
    }
}
