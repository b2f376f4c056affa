/*
 * Plays a reward effect each time the presenter reports a reward score change. It fires the
 * Animator's Show trigger and plays one clip picked at random from the serialized voice list.
 */
using System.Collections.Generic;
using UnityEngine;
using UniRx;
using ExtraLinq;
using CAFU.Core.Presentation.View;

namespace JalsaTia.Torvivan.Presentation.View.JumpCircle
{
    [RequireComponent(typeof(Animator), typeof(AudioSource))]
    public class EffectScore : MonoBehaviour, IView
    {
        [SerializeField]
        List<AudioClip> effectVoiceList;
        List<AudioClip> EffectVoiceList { get { return effectVoiceList; } }

        void Start()
        {
            this.GetPresenter()
                .OnChangeRewardScoreAsObservable()
                .Where(_ => this.GetPresenter().GetScore() > 0)
                .Subscribe((score) =>
                {
                    GetComponent<Animator>().SetTrigger("Show");
                    GetComponent<AudioSource>().PlayOneShot(EffectVoiceList.Random());
                }).AddTo(this);
        }

    }
}
