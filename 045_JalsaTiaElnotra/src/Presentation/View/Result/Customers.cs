/*
 * Fills the result screen with one customer view per model from the presenter. Once the
 * FinishDrumroll timeline stops, it reads the score and plays a spoken reaction chosen by score
 * band. Four seconds later it lowers the volume and plays one of the Result1 to Result5 timelines;
 * Controller listens for those to stop and then moves to the finish scene. The bands are below 6,
 * 6 to 15, 16 to 25, and 26 or more, and a high-score update overrides them with Result5.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Elnotra.Data.Entity;
using JalsaTia.Elnotra.Domain.Enumerates;
using JalsaTia.Elnotra.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using System.Collections.Generic;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Music.Presentation.Presenter;
using System;

namespace JalsaTia.Elnotra.Presentation.View.Result
{
    public class Customers : MonoBehaviour, IView
    {
        private int Score
        {
            get;
            set;
        }

        [SerializeField]
        private GameObject prefabCustomer;
        public GameObject PrefabCustomer { get { return prefabCustomer; } }

        [SerializeField]
        List<AudioClip> impressionVoiceClipList;
        public List<AudioClip> ImpressionVoiceClipList { get { return impressionVoiceClipList; } }

        private void Start()
        {
            this.GetPresenter().GetCustomerModelList()
                .ForEach(customerModel =>
                {
                    CAFU.Core.Presentation.View.ViewExtension.AddChildView(this.transform, PrefabCustomer, customerModel);
                });

            this.GetPresenter().GetPlayableDirector(TimelineName.Result.FinishDrumroll)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    // The score is read when the drumroll finishes, so the voice and the timeline
                    // choice both use the same value.
                    this.Score = this.GetPresenter().GetScoreModel().Score;

                    PlayImpressionVoice();
                    Observable.Delay(Observable.ReturnUnit(), TimeSpan.FromSeconds(4))
                        .Subscribe(__ =>
                        {
                            PlayResultTimeline();
                        });
                });

        }

        private void PlayImpressionVoice()
        {
            var audioSource = GetComponent<AudioSource>();
            audioSource.clip = GetImpressionVoice();
            audioSource.Play();
        }

        /// <summary>
        /// Picks clip 3, 2, 1 or 0 for the bands 26 or more, 16 to 25, 6 to 15 and below 6, so the
        /// list needs at least four clips; a score of 17 gets clip 2.
        /// </summary>
        private AudioClip GetImpressionVoice()
        {
            if (26 <= this.Score) return ImpressionVoiceClipList[3];
            if (16 <= this.Score && this.Score <= 25) return ImpressionVoiceClipList[2];
            if (6 <= this.Score && this.Score <= 15) return ImpressionVoiceClipList[1];

            return ImpressionVoiceClipList[0];
        }

        private void PlayResultTimeline()
        {
            this.GetPresenter().SetVolume(0.1f);

            this.GetPresenter().GetPlayableDirector(GetResultTimelineName())
                .Play();
        }

        /// <summary>
        /// The high-score check comes first, so an updated score picks Result5 whatever the band.
        /// Each branch logs an evaluation equal to its timeline number: 30 points without a new
        /// high score logs 4 and returns Result4.
        /// </summary>
        private TimelineName.Result GetResultTimelineName()
        {
            if (this.GetPresenter().UpdatedScore())
            {
                FirebaseAnalytics.Instance.LogEventEvaluation("result", 5);

                return TimelineName.Result.Result5;
            }

            if (26 <= this.Score)
            {
                FirebaseAnalytics.Instance.LogEventEvaluation("result", 4);

                return TimelineName.Result.Result4;
            }
            else if (16 <= this.Score && this.Score <= 25)
            {
                FirebaseAnalytics.Instance.LogEventEvaluation("result", 3);

                return TimelineName.Result.Result3;
            }
            else if (6 <= this.Score && this.Score <= 15)
            {
                FirebaseAnalytics.Instance.LogEventEvaluation("result", 2);

                return TimelineName.Result.Result2;
            }
            else
            {
                FirebaseAnalytics.Instance.LogEventEvaluation("result", 1);

                return TimelineName.Result.Result1;
            }
        }
    }
}
