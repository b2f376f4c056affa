/*
 * Builds nine stars from the prefab with indices 0 to 8, then chains the reveal. When the
 * ShowStarsPre timeline graph stops, the presenter shows the stars. One second after that signal,
 * the ShowStarsPost timeline plays.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Presentation.Presenter;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using CAFU.Timeline.Presentation.Presenter;
using System.Linq;

namespace JalsaTia.SolnoNex.Presentation.View.Munch {
    public class Stars : MonoBehaviour, CAFU.Core.Presentation.View.IView {

        const int MAX_STAR_COUNT = 9;

        [SerializeField]
		GameObject starPrefab;

        GameObject StarPrefab {
            get {
                return starPrefab;
            }
        }

        void Start() {
            Enumerable.Range(0, MAX_STAR_COUNT).ToList().ForEach(index => {
                // Index is set here, before each Star's Start reads it for position and reveal
                // order.
                transform.AddChildView<Star>(StarPrefab).Index = index;
            });

			this.GetPresenter().GetPlayableDirector<TimelineName.Munch, Data.Entity.TimelineEntity.Munch>(TimelineName.Munch.ShowStarsPre)
                .OnGraphStopAsObservable()
                .Subscribe(_ => this.GetPresenter().ShowStars());

            // The one-second delay lets the staggered star reveal run before ShowStarsPost starts.
            this.GetPresenter().OnShowStarsAsObservable().Delay(TimeSpan.FromSeconds(1))
                .Subscribe(_ => this.GetPresenter().GetPlayableDirector<TimelineName.Munch, Data.Entity.TimelineEntity.Munch>(TimelineName.Munch.ShowStarsPost).Play());
        }

	}

}
