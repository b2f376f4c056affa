/*
 * Controls the dosage scene. It disables multi-touch, logs a show event and starts the presenter's
 * scene, then subscribes to two presenter signals. One signal delivers the description audio clip,
 * and the other starts playing it. The presenter therefore decides both which clip plays and when
 * it plays.
 */
using JalsaTia.SolraRio.Presentation.Presenter;
using JalsaTia.SolraRio.Utility;
using CAFU.Core.Presentation.View;
using UniRx;
using UnityEngine;

namespace JalsaTia.SolraRio.Presentation.View.Dosage
{
    public class Controller : Controller<Controller, DosagePresenter, DosagePresenter.Factory>
    {
        [SerializeField]
        private AudioSource descriptionAudioSource;

        protected override void OnAwake()
        {
            base.OnAwake();
            Input.multiTouchEnabled = false;
        }

        protected override void OnStart()
        {
            base.OnStart();
            SolraRio.Utility.FirebaseAnalytics.Instance.LogEventShow(this.GetPresenter().AnalyticsSceneName);
            this.GetPresenter().StartScene();
            StartObservingPresenter();
        }

        private void StartObservingPresenter()
        {
            this.GetPresenter().OnPrepareDescribingObservable()
            .Subscribe(OnPrepareDescribing);

            this.GetPresenter().OnStartDescribingObservable()
            .Subscribe(_ =>
            {
                OnStartDescribing();
            });
        }

        private void OnPrepareDescribing(AudioClip audioClip)
        {
            // This only assigns the clip; playback waits for the start signal, so if that signal
            // comes first, Play uses whatever clip the source already holds.
            descriptionAudioSource.clip = audioClip;
        }

        private void OnStartDescribing()
        {
            descriptionAudioSource.Play();
        }
    }
}
