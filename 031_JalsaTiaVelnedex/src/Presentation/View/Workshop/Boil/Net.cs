/*
 * Handles taps on one net during boiling and reacts to the presenter's verdicts for it, with every
 * stream waiting for the timer to start. A tap turns off input through the shared EventActivator
 * and reports the choice. Input comes back when the presenter reports the net already done or the
 * choice incorrect. An inactive-net event plays the model's voice clip and reports the net done.
 */
using JalsaTia.Velnedex.Domain.Enumerates;
using JalsaTia.Velnedex.Domain.Model;
using JalsaTia.Velnedex.Utility.Presentation.Presenter;
using JalsaTia.Velnedex.Utility.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.Velnedex.Presentation.View.Workshop.Boil
{
    /// <summary>
    ///     指パッチンを行う 入力とかアニメーションセットする
    /// </summary>
    public class Net : UIBehaviour, CAFU.Core.Presentation.View.IView
    {
        [SerializeField] private NetPosition NetPosition;
        [SerializeField] private AudioSource AudioSource;

        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler<CircleCollider2D>();
            // EventActivator.Instance is the same object the other views here switch on and off,
            // so this blocks taps until a later Activate.
            EventActivator.Instance.Deactivate();

            this.OnPointerDownAsObservable()
                .SkipUntil(this.GetPresenter().GetTimerStartedAsObservable())
                .Subscribe(_ =>
                {
                    // Deactivating before ChoiceNet stops a second tap, on this net or another,
                    // until a presenter response reactivates input.
                    EventActivator.Instance.Deactivate();
                    this.GetPresenter().ChoiceNet(NetPosition);
                })
                .AddTo(this);

            this.GetPresenter().AlreadyDoneAsObservable(NetPosition)
                .SkipUntil(this.GetPresenter().GetTimerStartedAsObservable())
                .Subscribe(_ => { EventActivator.Instance.Activate(); })
                .AddTo(this);

            this.GetPresenter().OnInactiveNetAsObservable(NetPosition)
                .SkipUntil(this.GetPresenter().GetTimerStartedAsObservable())
                .Subscribe(x =>
                {
                    // The clip comes from the emitted model, so each net event can carry its own
                    // voice.
                    AudioSource.clip = x.Voice;
                    AudioSource.Play();
                    // This branch does not call Activate; input stays off unless another stream
                    // turns it on.
                    this.GetPresenter().DoneNet(NetPosition);
                })
                .AddTo(this);

            this.GetPresenter().OnIncorrectNetAsObservable(NetPosition)
                .SkipUntil(this.GetPresenter().GetTimerStartedAsObservable())
                .Subscribe(_ =>
                {
                    // Plays the incorrect feedback and reopens input so another net can be tried.
                    GetComponent<Animator>().SetTrigger("Incorrect");
                    EventActivator.Instance.Activate();
                })
                .AddTo(this);
        }
    }
}
