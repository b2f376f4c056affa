/*
 * Plays the transport-gas result timeline that matches the presenter's star rating, then moves to
 * the next scene once that timeline stops. The static map picks one timeline per StarType, and
 * Start runs the whole sequence.
 */
using System.Collections.Generic;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Renbevia.Application.Enumerates;
using TimelineName = JalsaTia.Renbevia.Application.Enumerates.TimelineName;
using static JalsaTia.Renbevia.Data.Entity.TimelineEntity;
using JalsaTia.Renbevia.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

namespace JalsaTia.Renbevia.Presentation.View.TransportGasResult
{
    public class ResultView : MonoBehaviour, IView
    {
        #region Constant

        /// <summary>
        /// All three StarType values are mapped, so the indexer lookup in ShowResult finds an entry
        /// for any declared star.
        /// </summary>
        private static readonly Dictionary<StarType, TimelineName.TransportGasResult> TIMELINE_NAME_MAP =
            new Dictionary<StarType, TimelineName.TransportGasResult>
            {
                { StarType.Star1, TimelineName.TransportGasResult.ResultStar1 },
                { StarType.Star2, TimelineName.TransportGasResult.ResultStar2 },
                { StarType.Star3, TimelineName.TransportGasResult.ResultStar3 },
            };
        #endregion

        #region View Life-Cycle

        private void Start()
        {
            ShowResult();
        }

        #endregion

        #region Other Method
        
        private void ShowResult()
        {
            // The stop subscription is made before Play, so the end of the chosen timeline is
            // observed. GetStar is read a second time for Play, so both calls reach the same
            // director only if the star does not change in between.
            this.GetPresenter()
                .GetPlayableDirector(TIMELINE_NAME_MAP[this.GetPresenter().GetStar()])
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    this.GetPresenter().TransitionToNextScene();
                });
            this.GetPresenter()
                .GetPlayableDirector(TIMELINE_NAME_MAP[this.GetPresenter().GetStar()])
                .Play();
        }

        #endregion
    }
}
