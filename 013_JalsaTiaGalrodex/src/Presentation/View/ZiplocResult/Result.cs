/*
 * Shows the star rating on the ziploc result screen: logs it, then plays the five-star timeline,
 * or the regular Show timeline with a star-specific object bound first.
 */
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Galrodex.Domain.Enumerates;
using JalsaTia.Galrodex.Presentation.Presenter;
using JalsaTia.Galrodex.Utility;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using UniRx;
using UnityEngine;
using UnityModule.Playables;

using FirebaseAnalytics = JalsaTia.Galrodex.Utility.FirebaseAnalytics;

namespace JalsaTia.Galrodex.Presentation.View.ZiplocResult
{
    public class Result : MonoBehaviour, IView
    {
        /// <summary>
        /// Indexed by star − 1, so ratings 1 to 4 use entries 0 to 3.
        /// </summary>
        [SerializeField]
        private GameObject[] starTimelines;

        void Start()
        {
            var star = this.GetPresenter().GetStarNum();

            FirebaseAnalytics.Instance.LogEventEvaluation("ziploc_result", star);

            var name = star == 5
                ? TimelineName.ZiplocResult.ShowWith5Stars
                : TimelineName.ZiplocResult.Show;
            
            // Only Show is rebound, since five stars plays ShowWith5Stars instead; for example, 3
            // stars binds the 'Star' asset to starTimelines[2].
            if (star < 5)
                this.GetPresenter().GetPlayableDirector(TimelineName.ZiplocResult.Show)
                    .SetReferenceValueByPlayableAssetName("Star", starTimelines[star - 1]);

            this.GetPresenter().GetPlayableDirector(name)
                .Play();
        }
    }
}
