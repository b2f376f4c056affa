/*
 * Shows the score with three digit images and plays a voice at chosen scores. One stream renders
 * each score. A second stream plays a clip from the presenter when the score matches any value in
 * its array, until the timer's finished stream sets IsGamePlay to false.
 */
using System.Collections.Generic;
using CAFU.Core.Presentation.View;
using CAFU.Timer.Presentation.Presenter;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.PribeTia.Presentation.View.CutNegi
{
    public class Score : UIBehaviour, IView
    {
        [SerializeField] List<Sprite> numberImageList;
        [SerializeField] Image digit1;
        [SerializeField] Image digit2;
        [SerializeField] Image digit3;
        [SerializeField] HorizontalLayoutGroup layoutGroup;
        [SerializeField] AudioSource audioSource;

        int[] exciteVoiceScore;

        bool IsGamePlay { get; set; } = true;

        List<Sprite> NumberImageList { get => numberImageList; }
        Image Digit1 { get => digit1; }
        Image Digit2 { get => digit2; }
        Image Digit3 { get => digit3; }
        HorizontalLayoutGroup LayoutGroup { get => layoutGroup; }
        AudioSource AudioSource { get => audioSource; }
        int[] ExciteVoiceScore { get => exciteVoiceScore; }

        protected override void Start()
        {
            layoutGroup.spacing = -150f;

            this.GetPresenter().OnCutNegiScoreAsObservable()
                .Subscribe(score => ScoreRender(score))
                .AddTo(this);

            // This must be read before the next subscription: if the stream emits on subscribe,
            // the filter runs at once, and Array.Exists throws on a null array.
            exciteVoiceScore = this.GetPresenter().GetExciteVoiceScore();

            this.GetPresenter().OnCutNegiScoreAsObservable()
                .Where(score => System.Array.Exists(ExciteVoiceScore, x => x == score) && IsGamePlay)
                .Subscribe(score => PlayExciteVoice(score))
                .AddTo(this);

            CAFU.Core.Presentation.View.ViewExtension.GetPresenter<ITimerPresenter>(this).GetTimerFinishedObservable().Subscribe(_ => IsGamePlay = false).AddTo(this);
        }

        /// <summary>
        /// スコアの反映
        /// </summary>
        void ScoreRender(int score)
        {
            // Three digits need the wider -60 spacing. Below 100, the -150 set in Start applies
            // until this line first runs with 100 or more.
            if (score >= 100) layoutGroup.spacing = -60f;

            Digit3.gameObject.SetActive(score >= 100);
            Digit2.gameObject.SetActive(score >= 10);
            // For example, 123 gives ones 3, tens 23 / 10 = 2 and hundreds 1; for 7, only digit1
            // shows. Ten sprites cover scores 0 to 999.
            Digit1.sprite = NumberImageList[score % 10];
            Digit2.sprite = NumberImageList[(score % 100) / 10];
            Digit3.sprite = NumberImageList[score / 100];
        }

        /// <summary>
        /// ノリノリボイスの再生
        /// </summary>
        void PlayExciteVoice(int score)
        {
            // Stopping first cuts off any voice still playing before the clip is swapped.
            AudioSource.Stop();
            AudioSource.clip = this.GetPresenter().GetExciteVoiceClip(score);
            AudioSource.Play();
        }
    }
}
