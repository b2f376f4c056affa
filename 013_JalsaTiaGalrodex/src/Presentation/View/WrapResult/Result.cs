/*
 * Sets up the star display on the wrap result screen. It reads the star count from the presenter,
 * logs it as an evaluation for "wrap_result", and binds the Show timeline's "Star" track to the
 * matching star timeline when the count is below 5. At 5 stars the timeline keeps the binding it
 * already has.
 */
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Galrodex.Domain.Enumerates;
using UnityEngine;
using UnityModule.Playables;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Galrodex.Utility;

namespace JalsaTia.Galrodex.Presentation.View.WrapResult
{
    using TimelineName = Domain.Enumerates.TimelineName;
    
    public class Result: MonoBehaviour, IView
    {
        [SerializeField] private GameObject[] starTimelines = null;

        private void Start()
        {            
            // 星の数を取得
            var starNum = this.GetPresenter().GetStarNum();
            
            FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventEvaluation("wrap_result", starNum);
            
            // 星5未満のときは星の数に合わせたタイムラインを設定する
            if (starNum < 5) {
                // The array is indexed from one star upward. For example, 3 stars selects
                // starTimelines[2].
                this.GetPresenter().GetPlayableDirector(TimelineName.WrapResult.Show).SetReferenceValueByPlayableAssetName<GameObject>("Star", starTimelines[starNum - 1]);
            }
        }
    }
}
