/*
 * Drives the record screen: on start it logs the show event, queues looping main music, sets up
 * recording and then subscribes to presenter signals. Sample voice clips are stored on the
 * serialized AudioSource and played on request, and music resumes when the recording or playing
 * scene unloads. Events are reactivated after the permission and tutorial dialogs, or when the
 * tutorial, permission or description scenes unload. Its Presenter is the one every Record view
 * reaches through GetPresenter.
 */
using System;
using System.Linq;
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Brinenex.Domain.Enumerates;
using JalsaTia.Brinenex.Presentation.Presenter;
using JalsaTia.Brinenex.Utility;
using UniRx;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Brinenex.Presentation.View.Record {
    public class Controller : Controller<Controller, RecordPresenter, RecordPresenter.Factory> {
		[SerializeField] AudioSource sampleVoicePlayer;
        AudioSource SampleVoicePlayer => this.sampleVoicePlayer;

        protected override void OnStart() {
            base.OnStart();

            FirebaseAnalytics.Instance.LogEventShow("record",
                this.GetPresenter().GetSelectedPackType(),
                this.GetPresenter().SelectedWord().Type,
                this.GetPresenter().GetCurrentGameMode()
            );

            this.GetPresenter().PlayMusic(MusicName.Main, isLoop: true, queue: true);

            this.GetPresenter().SetupRecording();

            // Only the latest ready clip is kept, and a play signal plays whichever clip was
            // assigned last.
            this.GetPresenter().OnReadySampleVoiceAsObservable()
				.Subscribe(audioClip => {
                    this.SampleVoicePlayer.clip = audioClip;
                });

            this.GetPresenter().OnPlaySampleVoiceAsObservable()
				.Subscribe(_ => {
                    this.SampleVoicePlayer.Play();
                });

            this.GetPresenter().OnUnloadRecordingSceneAsObservable()
                .Subscribe(_ => {
                    this.GetPresenter().ResumeMusic();
                });

            this.GetPresenter().OnUnloadPlayingSceneAsObservable()
                .Subscribe(_ => {
                    this.GetPresenter().ResumeMusic();
                });

            // The permission dialog, if needed, comes first. The tutorial dialog loads after each
            // of its emissions, and events are reactivated after each tutorial emission.
            this.GetPresenter().LoadPermissionDialogIfNeededAsObservable()
                .SelectMany(_ => this.GetPresenter().LoadTutorialDialogAsObservable())
                .Subscribe(_ => {
                    EventActivator.Instance.Activate();
                })
                .AddTo(this);

            this.GetPresenter().OnUnloadTutorialSceneAsObservable()
                .Subscribe(_ => {
                    EventActivator.Instance.Activate();
                });

            this.GetPresenter().OnUnloadRecordPermissionSceneAsObservable()
                .Subscribe(_ => {
                    EventActivator.Instance.Activate();
                });

            // DescriptionがLoadされてUnloaded時にイベント状態を戻す。
            this.GetPresenter().OnUnloadRecordDescriptionSceneAsObservable()
                .Subscribe(_ => {
                    EventActivator.Instance.Activate();
                });
        }
    }
}
