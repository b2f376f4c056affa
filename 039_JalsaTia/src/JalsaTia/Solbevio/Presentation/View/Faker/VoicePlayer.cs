/*
 * Plays voice clips through the attached AudioSource at three timeline moments. When a behaviour
 * starts on the show director, or on the no-saving show director if the presenter returns one, it
 * plays the clip for the faker type of the current player's square. When a behaviour starts on the
 * item-get director, it plays the clip for the type of the player's latest given item. All three
 * subscriptions are tied to this component's lifetime through AddTo.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Presentation.Presenter;
using UniRx;
using UnityEngine;
using UnityEngine.Playables;
using UniRx.Triggers;
using Presentation.Presenter;
using JalsaTia.Solbevio.Domain.Model.Masu;

namespace JalsaTia.Solbevio.Presentation.View.Faker
{
    [RequireComponent(typeof(AudioSource))]
    public class VoicePlayer : MonoBehaviour, IView
    {
        private AudioSource AudioSource { get; set; }

        private void Start()
        {
            AudioSource = GetComponent<AudioSource>();

            this.GetPresenter<global::Presentation.Presenter.ICommonPlayableDirectorPresenter>().GetShowPlayableDirector()
                .OnBehaviourPlayAsObservable()
                .Subscribe(_ =>
                {
                    PlayFakerVoice();
                })
                .AddTo(this);
            var playableDirector = this.GetPresenter<global::Presentation.Presenter.ICommonPlayableDirectorPresenter>().GetShowNoSavingPlayableDirector();

            // The no-saving director is subscribed only when one is returned; the other two
            // directors are used without a check.
            if (playableDirector != null)
            {
                playableDirector.OnBehaviourPlayAsObservable()
                    .Subscribe(_ =>
                    {
                        PlayFakerVoice();
                    })
                    .AddTo(this);
            }

            this.GetPresenter<global::Presentation.Presenter.ICommonPlayableDirectorPresenter>()
                .GetItemGetPlayableDirector()
                .OnBehaviourPlayAsObservable()
                .Subscribe(_ =>
                {
                    // The item type is read when the behaviour plays, not when Start runs, so it
                    // reflects the inventory at that moment.
                    ItemType itemType = this.GetPresenter<IPlayerItemPresenter>().GetCurrentPlayerLatestGivenItem().ItemType;
                    AudioClip audioClip = this.GetPresenter<global::Presentation.Presenter.IFakerVoicePresenter>().GetGetItemTypeVoice(itemType);
                    // PlayOneShot lets clips overlap instead of replacing a clip that is already
                    // playing.
                    AudioSource.PlayOneShot(audioClip);
                })
                .AddTo(this);
        }

        private void PlayFakerVoice()
        {
            // This requires the current square to carry a MasuAttributeFakerType attribute, whose
            // FakerType selects the clip.
            FakerType fakerType = this.GetPresenter<IPlayerMasuMapPresenter>().GetCurrentPlayerMasuModel().GetAttribute<MasuAttributeFakerType>().FakerType;
            AudioClip audioClip = this.GetPresenter<global::Presentation.Presenter.IFakerVoicePresenter>().GetFakerTypeVoice(fakerType);
            AudioSource.PlayOneShot(audioClip);
        }
    }
}
