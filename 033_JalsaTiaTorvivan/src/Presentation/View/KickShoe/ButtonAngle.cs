/*
 * Button that sets the kick angle. It is visible but not pressable until its image reaches full
 * opacity. At that point the clickable area's raycast target is switched on once. The first press
 * while it is on raises the presenter's OnDegreeSet, which ArrowAngle uses to stop the arrow, and
 * switches the raycast off again. Presses on the separate clickable-area image are forwarded to
 * this object's pointer-down handler.
 */
using JalsaTia.Common.Button.Presentation.View;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;
using JalsaTia.Torvivan.Data.Entity;
using JalsaTia.Torvivan.Domain.Enumerates;
using System;

namespace JalsaTia.Torvivan.Presentation.View.KickShoe
{   
    public class ButtonAngle : UIBehaviour, IButtonView
    {   
        //「Clickable Area = RaycastTarget」のImageコンポーネントを指定する
        [SerializeField] Image _buttonImage;
        [SerializeField] Image _buttonClickableAreaImage;
        protected override void Start()
        {
            base.Start();
            this.Wait();

            // ObserveEveryValueChanged polls the alpha each frame; Take(1) enables input only the
            // first time it reaches 1.
            this._buttonImage
                .ObserveEveryValueChanged(_ => _buttonImage.color.a)
                .Where(val => val >= 1)
                .Take(1)
                .Subscribe(_ => {
                    this._buttonClickableAreaImage.raycastTarget = true;
                })
                .AddTo(this);

            this.OnPointerDownAsObservable()
                .Where(_ => this._buttonClickableAreaImage.raycastTarget)
                .Do(_ => {
                    // Turning raycastTarget off right after signalling makes the Where filters
                    // reject further presses.
                    this.GetPresenter().OnDegreeSet.OnNext(Unit.Default);
                    this._buttonClickableAreaImage.raycastTarget = false;
                })
                .SelectMany(_ => this.TapAsObservable(true, false).Take(1))
                .Take(1)
                .Subscribe(_ => {})
                .AddTo(this);

            this._buttonClickableAreaImage
                .OnPointerDownAsObservable()
                .Where(_ => this._buttonClickableAreaImage.raycastTarget)
                .Subscribe(eventData =>
                {
                    // Hands the press to whichever IPointerDownHandler GetComponent finds on this
                    // object.
                    this.gameObject.GetComponent<IPointerDownHandler>()?.OnPointerDown(eventData);
                })
                .AddTo(this);
        }
    }
}
