/*
 * Plays each praise voice clip the game presenter emits as a one-shot on this object's
 * AudioSource, so overlapping clips do not cut each other off. Listening starts at Start and stops
 * when this object is destroyed.
 */
namespace JalsaTia.Torralia.Presentation.View.Game
{
    using CAFU.Core.Presentation.View;
    using JalsaTia.Torralia.Presentation.Presenter;
    using UniRx;
    using UniRx.Triggers;
    using UnityEngine;
    using UnityEngine.EventSystems;

    [RequireComponent(typeof(AudioSource))]
    public class CorrectSpecial : UIBehaviour, IView
    {
        protected override void Start()
        {
            base.Start();
            StartObservingPlayPraiseVoice();
        }

        void StartObservingPlayPraiseVoice()
        {
            this.GetPresenter().PlayPraiseVoiceAsObservable()
                .Subscribe(voice =>
                {
                    GetComponent<AudioSource>().PlayOneShot(voice);
                })
                .AddTo(this);
        }
    }
}
