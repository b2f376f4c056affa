/*
 * Turns pointer presses on this image into presenter calls and drives a tap and idle animation.
 * Each press calls CutTrigger, then the right or left tap-down chosen by the serialized flag.
 * isTapInteraction links the press handler and the Update check, so the tap trigger fires once per
 * burst and idle fires on each frame with no press.
 */
using CAFU.Core.Presentation.View;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx.Triggers;
using UnityModule;

namespace JalsaTia.PribeTia.Presentation.View.CutNegi
{
    [RequireComponent(typeof(Image), typeof(Animator))]
    public class TapButton : MonoBehaviour, IView
    {
        [SerializeField] bool isRight;

        Image tapImage;
        Animator animator;
        bool isTapInteraction;

        readonly string ANIM_TAP = "tap";
        readonly string ANIM_IDLE = "stop";

        public bool IsRight { get => isRight; }
        public Image TapImage { get => tapImage; }

        void Start()
        {
            this.RegisterEventActivationHandler(true);
            tapImage = GetComponent<Image>();
            animator = GetComponent<Animator>();
            isTapInteraction = false;

            TapImage.OnPointerDownAsObservable()
                .Subscribe(_ => TapProcess())
                .AddTo(this);

            
            this.UpdateAsObservable()
                .Subscribe(_ => CheckAnimation())
                .AddTo(this);
        }

        /// <summary>
        /// タップ時の処理
        /// </summary>
        void TapProcess()
        {
            // ねぎ切る
            this.GetPresenter().CutTrigger();

            // ねぎ生成
            if (IsRight)
            {
                this.GetPresenter().RightTapDown();
            }
            else
            {
                this.GetPresenter().LeftTapDown();
            }

            // The flag stays set until the next Update, so several presses before it fire the tap
            // trigger only once.
            if (!isTapInteraction) animator.SetTrigger(ANIM_TAP);
            isTapInteraction = true;
        }

        /// <summary>
        /// アニメーションの切り替え
        /// </summary>
        void CheckAnimation()
        {
            // If there was a press since the last Update, this only clears the flag; otherwise it
            // sets the stop trigger every frame.
            if (isTapInteraction)
            {
                isTapInteraction = false;
            }
            else
            {
                animator.SetTrigger(ANIM_IDLE);
            }
        }
    }
}
