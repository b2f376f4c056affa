/*
 * Places a feedback animation where the player taps or swipes during play. Each gesture stream
 * from the Gesture component is filtered by the presenter's game state and converted from screen
 * to this element's local coordinates. It then moves the effect Animator there and fires a Tap, Up
 * or Down trigger. The three pipelines differ only in their source stream and trigger name.
 */
using CAFU.Core.Presentation.View;
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Torvivan.Domain.Component;
using JalsaTia.Torvivan.Presentation.View;

namespace JalsaTia.Torvivan.Presentation.View.JumpCircle
{
    [RequireComponent(
        typeof(Gesture),
        typeof(UnityEngine.UI.Image)
    )]
    public class EffectGesture
        : UIBehaviour, IView
    {
        [SerializeField] private Animator effectAnimator;

        private Animator EffectAnimator
        {
            get
            {
                return effectAnimator;
            }
        }

        protected override void Start()
        {
            // Disabling raycastTarget keeps this Image from being hit by UI raycasts, so it does
            // not block pointer input to elements behind it.
            GetComponent<UnityEngine.UI.Image>().raycastTarget = false;

            GetComponent<Gesture>().OnTouchAsObservable
                .Where(_ => this.GetPresenter().IsPlayeing())
                .Where(_ => this.GetPresenter().CanSetNextJumpType())
                .Select(GetLocalPositionByScreenPosition)
                .Subscribe(position =>
                {
                    EffectAnimator.GetComponent<RectTransform>().anchoredPosition = position;
                    EffectAnimator.SetTrigger("Tap");
                })
                .AddTo(this);

            GetComponent<Gesture>().OnSwipeUpAsObservable
                .Where(_ => this.GetPresenter().IsPlayeing())
                .Where(_ => this.GetPresenter().CanSetNextJumpType())
                .Select(GetLocalPositionByScreenPosition)
                .Subscribe(position =>
                {
                    EffectAnimator.GetComponent<RectTransform>().anchoredPosition = position;
                    EffectAnimator.SetTrigger("Up");
                })
                .AddTo(this);

            GetComponent<Gesture>().OnSwipeDownAsObservable
                .Where(_ => this.GetPresenter().IsPlayeing())
                .Where(_ => this.GetPresenter().CanSetNextJumpType())
                .Select(GetLocalPositionByScreenPosition)
                .Subscribe(position =>
                {
                    EffectAnimator.GetComponent<RectTransform>().anchoredPosition = position;
                    EffectAnimator.SetTrigger("Down");
                })
                .AddTo(this);
        }

        /// <summary>
        /// Uses this element's RectTransform and Camera.main; the conversion's bool result is
        /// ignored, so the out value is returned whether or not the point was converted.
        /// </summary>
        private Vector2 GetLocalPositionByScreenPosition(Vector2 screenPosition)
        {
            var localPosition = Vector2.zero;

            RectTransformUtility.ScreenPointToLocalPointInRectangle(
                GetComponent<RectTransform>(),
                screenPosition,
                Camera.main,
                out localPosition
            );
            
            return localPosition;
        }
    }
}
