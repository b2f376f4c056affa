/*
 * Plays back the recorded voice. The scene asks the presenter to set up playback, pauses the music
 * and plays the Show timeline. When Show stops, the presenter starts playing. The presenter's
 * ready event loads the AudioClip into the AudioSource, and its play event starts that source.
 * Three seconds after each play event the Hide timeline runs, and Hide stopping unloads the scene.
 */
using System;
using UnityEngine;
using CAFU.Core.Presentation.Model;
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Brinenex.Presentation.Presenter;
using JalsaTia.Brinenex.Domain.Enumerates;
using UnityEngine.UI;
using JalsaTia.Brinenex.Data.Entity;
using UnityEngine.Playables;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Brinenex.Presentation.View.RecordPlaying
{
    public class Controller : Controller<Controller, RecordPlayingPresenter, RecordPlayingPresenter.Factory>
    {
        [SerializeField]
        AudioSource recordedVoicePlayer;

        AudioSource RecordedVoicePlayer { get { return this.recordedVoicePlayer; } }

        protected override void OnStart()
        {
            base.OnStart();

            this.Presenter.SetupPlaying();

            MusicPresenterExtension.PauseMusic(this.Presenter);

            // The clip has to arrive before the play event. Otherwise Play uses whatever clip the
            // AudioSource already holds.
            this.Presenter.OnReadyRecordedVoiceAsObservable()
                .Subscribe(audioClip =>
                {
                    this.RecordedVoicePlayer.clip = audioClip;
                });

            this.Presenter.OnPlayRecordedVoiceAsObservable()
                .Subscribe(_ =>
                {
                    this.RecordedVoicePlayer.Play();
                });

            // This is a second subscription to the same play event. Its 3 second delay equals the
            // 3 second tween in ProgressIndicator, so Hide starts about when the bar finishes.
            this.Presenter.OnPlayRecordedVoiceAsObservable()
                .Delay(TimeSpan.FromSeconds(3))
                .Subscribe(_ =>
                {
                    this.Presenter.GetPlayableDirector(TimelineName.Record_Playing.Hide).Play();
                });

            this.Presenter.GetPlayableDirector(TimelineName.Record_Playing.Show).Play();


            // Playback starts only after Show stops, the same moment ProgressIndicator begins its
            // tween.
            this.Presenter.GetPlayableDirector(TimelineName.Record_Playing.Show).OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    this.Presenter.StartPlaying();
                });

            this.Presenter.GetPlayableDirector(TimelineName.Record_Playing.Hide).OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    this.Presenter.UnloadScene();
                });
        }
    }

    public static class ViewExtension
    {
        /// <summary>
        /// Resolves through the controller's static Instance, so it only works while this scene's
        /// controller exists.
        /// </summary>
        public static RecordPlayingPresenter GetPresenter(this IView view)
        {
            return Controller<Controller, RecordPlayingPresenter, RecordPlayingPresenter.Factory>.Instance.Presenter;
        }
    }
}
