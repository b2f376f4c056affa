/*
 * Plays the presenter's lost-money voice as a one-shot on this object's AudioSource each time a
 * behaviour starts playing in the lost-money timeline. It picks the safe or plain timeline by the
 * same item check TimelineChanger uses, so the voice follows whichever timeline is in use.
 */
using UnityEngine;
using CAFU.Core.Presentation.View;
using UniRx;
using UniRx.Triggers;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Timeline.Application.Enumerates;

namespace JalsaTia.Solbevio.Presentation.View.MapBadMoney
{
    using Application.Enumerates;
    using Data.Entity;
    using Presentation.Presenter;

    [RequireComponent(typeof(AudioSource))]
    public class VoicePlayer : MonoBehaviour, IView
    {
        private void Start()
        {
            var playableDirector = this.GetPresenter().HasMasuConditionItemByCurrentPlayer() ?
                this.GetPresenter().GetPlayableDirector(TimelineName.MapBadMoney.BadMoneySafe) :
                this.GetPresenter().GetPlayableDirector(TimelineName.MapBadMoney.BadMoney);

            playableDirector.OnBehaviourPlayAsObservable()
                .Subscribe(_ => GetComponent<AudioSource>().PlayOneShot(this.GetPresenter().GetLostMoneyVoice()));
        }
    }
}
