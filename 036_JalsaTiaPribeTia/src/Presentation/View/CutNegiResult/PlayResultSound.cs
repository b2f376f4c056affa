/*
 * Plays the result sound effect and voice after the stars finish appearing and lowers the music
 * while they play. When the voice stops, it restores the volume and, 2.5 seconds later, pushes the
 * finish signal that FinishResult reacts to. The first evaluation value schedules playback. The
 * first high-score value preloads a clip pair, and the star count serves as a fallback choice.
 */
using CAFU.Core.Presentation.View;
using UniRx;
using System;
using static JalsaTia.PribeTia.Domain.UseCase.EvaluationUseCase;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx.Triggers;

namespace JalsaTia.PribeTia.Presentation.View.CutNegiResult
{
    /// <summary>
    /// リザルト演出音再生ビュー
    /// </summary>
    public class PlayResultSound : UIBehaviour, IView
    {
        /// <summary>
        /// SE再生オーディオソース
        /// </summary>
        [SerializeField] private AudioSource seAudioSource;

        /// <summary>
        /// 音声再生オーディオソース
        /// </summary>
        [SerializeField] private AudioSource voiceAudioSource;

        /// <summary>
        /// SEクリップ
        /// </summary>
        private AudioClip seAudioClip;

        /// <summary>
        /// 音声クリップ
        /// </summary>
        private AudioClip voiceAudioClip;

        /// <summary>
        /// 演出開始までの猶予
        /// </summary>
        private readonly float PLAY_DELAY_TIME = 1.0f;

        /// <summary>
        /// リザルト終了までの猶予
        /// </summary>
        private readonly float WAIT_FINISH_TIME = 2.5f;

        #region Properties
        private AudioSource SeAudioSource => seAudioSource;

        private AudioSource VoiceAudioSource => voiceAudioSource;

        private AudioClip SeAudioClip => seAudioClip;

        private AudioClip VoiceAudioClip => voiceAudioClip;
        #endregion

        protected override void Start()
        {
            this.GetPresenter()
                .OnEvaluationAsObservable()
                .Take(1)
                .Subscribe(x => Process(x))
                .AddTo(this);

            this.GetPresenter()
                .OnIsHighScoreAsObservable()
                .Take(1)
                .Subscribe(x =>
                {
                    // Because PlaySound loads clips only when one is null, this pair for index 6
                    // is used instead of the star-based pair if it arrives before the timer fires.
                    SoundData sound = this.GetPresenter().GetSoundData(6);
                    seAudioClip = sound.ResultSE;
                    voiceAudioClip = sound.ResultVoice;
                })
                .AddTo(this);
        }

        /// <summary>
        /// 演出開始
        /// </summary>
        /// <param name="star">星の個数</param>
        private void Process(int star)
        {
            // Playback starts one second after the last star: 4 stars at 0.5 seconds each gives
            // 2.0 + 1.0 = 3.0 seconds.
            var animTime = this.GetPresenter().StarAppearTime * star;
            Observable.Timer(TimeSpan.FromSeconds(animTime + PLAY_DELAY_TIME))
                .Subscribe(_ => PlaySound(star))
                .AddTo(this);
        }

        /// <summary>
        /// サウンドを再生
        /// </summary>
        /// <param name="star">星の数</param>
        private void PlaySound(int star)
        {
            // If either clip is missing, both are reloaded, so the SE and the voice always come
            // from the same SoundData.
            if (seAudioClip == null || voiceAudioClip == null)
            {
                SoundData sound = this.GetPresenter().GetSoundData(star);
                seAudioClip = sound.ResultSE;
                voiceAudioClip = sound.ResultVoice;
            }

            // Music drops to 0.3 here and goes back to 1 in Finish.
            this.GetPresenter().MusicUseCase.SetVolume(0.3f);

            SeAudioSource.clip = SeAudioClip;
            SeAudioSource.Play();

            VoiceAudioSource.clip = VoiceAudioClip;
            VoiceAudioSource.Play();
            
            // The first frame on which the voice is not playing calls Finish once. The SE may
            // still be sounding at that point.
            this.UpdateAsObservable()
                .Select(_ => VoiceAudioSource.isPlaying)
                .Where(a => !a)
                .Take(1)
                .Subscribe(_ => Finish())
                .AddTo(gameObject);
        }

        /// <summary>
        /// リザルト終了
        /// </summary>
        private void Finish()
        {
            this.GetPresenter().MusicUseCase.SetVolume(1f);
            Observable.Timer(TimeSpan.FromSeconds(WAIT_FINISH_TIME))
                .Subscribe(_ => { this.GetPresenter().PushFinishResult(); })
                .AddTo(this);
        }
    }
}
