/*
 * Plays the lost-item voice clip on the required AudioSource whenever a behaviour in the BadItem
 * timeline begins playing. The subscription ends when this object is destroyed.
 */
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.Playables;
using OnBehaviourPlayInformation = UniRx.Triggers.ObservablePlayableBehaviourTrigger.Information;

namespace JalsaTia.Solbevio.Presentation.View.MapBadItem
{
    [RequireComponent(typeof(AudioSource))]
    public class VoicePlayer : MonoBehaviour, IView
    {
        void Start()
        {
            TimelinePresenterExtension.GetPlayableDirector(this.GetPresenter(),
                                                           JalsaTia.Solbevio.Application.Enumerates.TimelineName.MapBadItem.BadItem)
                .OnBehaviourPlayAsObservable()
                .Subscribe(_ =>
                {
                    // The clip is requested from the presenter at each trigger rather than once in
                    // Start.
                    this.GetComponent<AudioSource>().PlayOneShot(this.GetPresenter().GetLostItemVoice());
                })
                .AddTo(this);
        }
    }
}
