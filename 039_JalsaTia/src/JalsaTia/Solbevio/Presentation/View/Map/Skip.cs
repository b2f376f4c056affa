/*
 * Plays the map's skip timeline whenever the presenter signals a skip, and tells the presenter to
 * finish the current masu event once that timeline's graph stops.
 */
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using OnGraphStopInformation = UniRx.Triggers.ObservablePlayableBehaviourTrigger.Information;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.Playables;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Presentation.Presenter;

namespace JalsaTia.Solbevio.Presentation.View.Map
{
    public class Skip : MonoBehaviour, IView
    {
        void Start()
        {
            // The director is looked up once here and shared by both subscriptions below.
            var skipPlayableDirector = this.GetPresenter()
                .GetPlayableDirector(TimelineName.Map.Skip);
            this.GetPresenter().SkipAsObservable.Subscribe(_ =>
            {
                skipPlayableDirector.Play();
            }).AddTo(this);

            // Both subscriptions are tied to this object with AddTo, so they are disposed when it
            // is destroyed.
            skipPlayableDirector.OnGraphStopAsObservable()
                .Subscribe(__ =>
                {
                    this.GetPresenter().FinishMasuEvent();
                })
                .AddTo(this);
        }
    }
}
