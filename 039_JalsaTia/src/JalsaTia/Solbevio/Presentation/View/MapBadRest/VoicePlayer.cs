/*
 * Plays the presenter's rest voice as a one-shot on this object's AudioSource each time a
 * behaviour in the BadRest timeline starts playing. It always uses BadRest, unlike the lost-money
 * voice, which picks between two timelines.
 */
using UnityEngine;
using CAFU.Core.Presentation.View;
using UniRx;
using UniRx.Triggers;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Timeline.Application.Enumerates;

namespace JalsaTia.Solbevio.Presentation.View.MapBadRest
{
    using Application.Enumerates;
    using Data.Entity;
    using Presentation.Presenter;

    [RequireComponent(typeof(AudioSource))]
    public class VoicePlayer : MonoBehaviour, IView
    {
        private void Start()
        {
            this.GetPresenter().GetPlayableDirector(TimelineName.MapBadRest.BadRest)
                .OnBehaviourPlayAsObservable()
                .Subscribe(_ => GetComponent<AudioSource>().PlayOneShot(this.GetPresenter().GetRestVoice()));
        }
    }
}
