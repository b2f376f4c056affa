/*
 * Sends the parent screen's back action to the presenter at most once by press and at most once by
 * Escape. Each path is set up in its own method, started from Start.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using UnityModule;

namespace JalsaTia.Renbevia.Presentation.View.TitleParent
{
    public class ButtonBack : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler();

            StartObservingPointerDown();

            StartObservingKeyDown();
        }

        private void StartObservingPointerDown()
        {
            // First() keeps only the first pointer-down. Later presses start no new tap stream.
            this.OnPointerDownAsObservable()
                .First()
                .SelectMany(_ => this.TapAsObservable())
                .Subscribe(_ =>
                {
                    this.GetPresenter().OnTapButtonBack();
                })
                .AddTo(this);
        }

        private void StartObservingKeyDown()
        {
            // SkipWhile ignores Escape presses until one arrives while the Image takes raycasts.
            // After that the check is no longer made, and First() keeps that single press.
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .SkipWhile(x => !GetComponent<Image>().raycastTarget)
                .First()
                .SelectMany(_ => this.TapAsObservable())
                .Subscribe(_ =>
                {
                    this.GetPresenter().OnTapButtonBack();
                }).AddTo(this);
        }
    }
}
