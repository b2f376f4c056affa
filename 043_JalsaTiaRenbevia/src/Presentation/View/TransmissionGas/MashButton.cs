/*
 * A tap button for one of two mash types chosen in the Inspector. It accepts input only after the
 * opening ends, and it deactivates its GameObject once the gauge is full, which stops further
 * taps.
 */
namespace JalsaTia.Renbevia.Presentation.View.TransmissionGas
{
    using CAFU.Core.Presentation.View;
    using JalsaTia.Common.Button.Presentation.View;
    using JalsaTia.Common.PunctualBand.Presentation.Presenter;
    using JalsaTia.Renbevia.Application.Enumerates;
    using JalsaTia.Renbevia.Presentation.Presenter;
    using UniRx;
    using UniRx.Triggers;
    using UnityEngine;
    using UnityEngine.Assertions;
    using UnityEngine.EventSystems;
    using UnityEngine.UI;

    public class MashButton : UIBehaviour, IButtonView, IView
    {
        /// <summary>
        /// Set per instance in the scene so the presenter can tell Button1 and Button2 apart.
        /// </summary>
        [SerializeField]
        private MashButtonType buttonType;

        private MashButtonType MashButtonType => this.buttonType;

        protected override void Start()
        {
            base.Start();

            this.GetPresenter()
                .OnEndStartAsObservable()
                .Subscribe(_ =>
                {
                    this.EnableMashButton();
                })
                .AddTo(this);

            this.GetPresenter()
                .OnReachMaxGaugeAsObservable()
                .Subscribe(_ =>
                {
                    this.gameObject.SetActive(false);
                })
                .AddTo(this);
        }

        private void EnableMashButton()
        {
            // Each pointer-down calls Tap once with this button's type.
            this.OnPointerDownAsObservable()
                .Select(_ => this.TapAsObservable(false, true))
                .Subscribe(x => this.GetPresenter().Tap(this.MashButtonType))
                .AddTo(this);

            // A second pointer-down subscription plays the AudioSource on the same GameObject, so
            // that GameObject must have one.
            this.OnPointerDownAsObservable()
                .Subscribe(_ =>
                {
                    this.GetComponent<AudioSource>().Play();
                })
                .AddTo(this);
        }
    }
}
