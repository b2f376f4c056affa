/*
 * Plays the bad-back voice clip on the required AudioSource each time a behaviour in the BadBack
 * timeline starts playing.
 */
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using UnityEngine;
using UnityEngine.Playables;
using UniRx.Triggers;
using JalsaTia.Solbevio.Application.Enumerates;
using UniRx;
using OnBehaviourPlayInfomation = UniRx.Triggers.ObservablePlayableBehaviourTrigger.Information;

namespace JalsaTia.Solbevio.Presentation.View.MapBadBack
{
    [RequireComponent(typeof(AudioSource))]
    public class VoicePlayer : MonoBehaviour, IView
    {
        void Start()
        {
            TimelinePresenterExtension.GetPlayableDirector(this.GetPresenter(),
                                                           TimelineName.MapBadBack.BadBack)
                                      .OnBehaviourPlayAsObservable()
                                      .Subscribe(_ =>
                                      {
                                          // PlayOneShot lets overlapping triggers layer their
                                          // clips instead of cutting each other off. The clip is
                                          // fetched from the presenter at trigger time, not cached
                                          // in Start.
                                          this.GetComponent<AudioSource>().PlayOneShot(this.GetPresenter().GetVoice());
                                      })
                                      .AddTo(this);
        }
    }
}
