/*
 * Plays the result timeline that matches the star rating from the presenter, and moves to the next
 * scene when that timeline stops.
 */
using System.Collections.Generic;
using CAFU.Core.Presentation.View;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Domain.Model;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Timeline.Presentation.View;
using JalsaTia.Renbevia.Application.Enumerates;
using static JalsaTia.Renbevia.Data.Entity.TimelineEntity;
using JalsaTia.Renbevia.Presentation.Presenter;
using UniRx;
using UnityEngine;
using TransmissionGasResultEntity = JalsaTia.Renbevia.Data.Entity.TimelineEntity.TransmissionGasResult;

namespace JalsaTia.Renbevia.Presentation.View.TransmissionGasResult
{
    public class ResultView : MonoBehaviour,IView
    {
        /// <summary>
        /// Maps each star rating to its result timeline. A rating missing from this map makes the
        /// lookup in ShowResult throw KeyNotFoundException.
        /// </summary>
        static readonly Dictionary<StarType, TimelineName.TransmissionGasResult> TIMELINE_NAME_MAP =
            new Dictionary<StarType, TimelineName.TransmissionGasResult>
            {
                {StarType.Star1, TimelineName.TransmissionGasResult.ResultStar1 },
                {StarType.Star2, TimelineName.TransmissionGasResult.ResultStar2 },
                {StarType.Star3, TimelineName.TransmissionGasResult.ResultStar3 },
            };

        void Start()
        {
            ShowResult();
        }

        private void ShowResult()
        {
            var pd = this.GetPresenter().GetPlayableDirector<TimelineName.TransmissionGasResult, TransmissionGasResultEntity>(TIMELINE_NAME_MAP[this.GetPresenter().GetStar()]);

            // The stop handler is attached before Play, so the scene transition follows the end of
            // this playback.
            pd.OnBehaviourStopAsObservable().Subscribe(info =>
            {
                this.GetPresenter().TransitionToNextScene();
            });

            pd.Play();
        }
    }
}
