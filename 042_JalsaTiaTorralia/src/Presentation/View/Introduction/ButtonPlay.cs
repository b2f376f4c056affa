/*
 * Introduction play button. At Start it registers the event activation handler, calls Wait, and
 * then listens for presses. A press counts only while the presenter's ButtonPlayEnabled is true.
 * The first counted press, followed by the button's tap, calls OnTapButtonPlay once, and any later
 * presses are ignored.
 */
namespace JalsaTia.Torralia.Presentation.View.Introduction
{
    using CAFU.Core.Presentation.View;
    using JalsaTia.Common.Button.Presentation.View;
    using JalsaTia.Torralia.Domain.Model;
    using JalsaTia.Torralia.Presentation.Presenter;
    using UniRx;
    using UniRx.Triggers;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityEngine.UI;
    using UnityModule;

    public class ButtonPlay : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler();

            this.Wait();

            StartObservingOnPointerDown();
        }

        void StartObservingOnPointerDown()
        {
            this.OnPointerDownAsObservable()
                .Where(_ => this.GetPresenter().ButtonPlayEnabled)
                .Take(1)
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    this.GetPresenter().OnTapButtonPlay();
                })
                .AddTo(this);
        }
    }
}
