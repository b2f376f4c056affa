/*
 * Plays the result sound effect and voice after the stars have appeared, then signals the end of
 * the result. The first evaluation schedules playback one second after the last star. If the first
 * high-score value arrives before that, it preloads the clips chosen with argument 6. Music volume
 * drops to 0.3 while the voice plays and is restored when the voice stops; 2.5 s later the
 * presenter's finish-result push is made.
 */
using UnityEngine;
using JalsaTia.PribeTia.Domain.UseCase;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;


namespace JalsaTia.PribeTia.Presentation.View.UdonResult
{
    public class PlayResultSound : UIBehaviour, CAFU.Core.Presentation.View.IView
    {
        [SerializeField]
        private AudioSource seAudioSource;
        [SerializeField]
        private AudioSource voiceAudioSource;

        private AudioClip seAudioClip;
        private AudioClip voiceAudioClip;

        
        private readonly float PLAY_DELAY_TIME = 1;
        private readonly float WAIT_FINISH_TIME = 2.5f;

        private AudioSource SeAudioSource
        {
            get { return this.seAudioSource; }
        }

        private AudioSource VoiceAudioSource
        {
            get { return this.voiceAudioSource; }
        }

        private AudioClip SeAudioClip
        {
            get { return this.seAudioClip; }
        }

        private AudioClip VoiceAudioClip
        {
            get { return this.voiceAudioClip; }
        }
        
        protected override void Start()
        {
            this.GetPresenter().OnEvaluationAsObservable()
                .Take(1)
                .Subscribe(x => {
                    Process(x);
                })
                .AddTo(this);
            this.GetPresenter().OnIsHighScoreAsObservable()
                .Take(1)
                .Subscribe(x => {
                    // The emitted value is not read, so the first value of either kind stores the
                    // clips for argument 6.
                    var soundData = this.GetPresenter().GetSoundData(6);
                    seAudioClip = soundData.ResultSE;
                    voiceAudioClip = soundData.ResultVoice;
                })
                .AddTo(this);
        }

        private void Process(int star)
        {
            // Same delay as the stamp: for 3 stars at 0.5 s each, playback starts after 2.5 s.
            var t = this.GetPresenter().StarAppearTime * star;

            Observable.Timer(TimeSpan.FromSeconds(t + this.PLAY_DELAY_TIME))
                .Subscribe(_ => {
                    PlaySound(star);
                })
                .AddTo(this);
        }

        private void PlaySound(int star)
        {
            // The star-count clips are used only when the high-score path has not filled both
            // clips by this point.
            if (this.seAudioClip == null || this.voiceAudioClip == null)
            {
                var soundData = this.GetPresenter().GetSoundData(star);
                seAudioClip = soundData.ResultSE;
                voiceAudioClip = soundData.ResultVoice;
            }

            // Lowers the music so the sound effect and voice stand out; Finish sets it back to 1.
            this.GetPresenter().MusicUseCase.SetVolume(0.3f);
            this.SeAudioSource.clip = this.SeAudioClip;
            this.SeAudioSource.Play();
            this.VoiceAudioSource.clip = this.VoiceAudioClip;
            this.VoiceAudioSource.Play();
            // Polls every frame until the voice stops playing, and Take(1) ends the poll so that
            // Finish runs once.
            this.UpdateAsObservable()
                .Select(_ => VoiceAudioSource.isPlaying)
                .Where(a => !a)
                .Take(1)
                .Subscribe(_ => Finish())
                .AddTo(this.gameObject);
        }

        private void Finish()
        {
            this.GetPresenter().MusicUseCase.SetVolume(1f);
            // The 2.5 s pause comes after the volume is restored and before the finish push.
            Observable.Timer(TimeSpan.FromSeconds(WAIT_FINISH_TIME))
                .Subscribe(_ => {
                    this.GetPresenter().PushOnFinishResult();
                })
                .AddTo(this);
        }

    }
}
