/*
 * Main gate view. It shows the target colour sprite, plays the Show, Hide and Shake animations on
 * the matching events, and reports the end of each clip back to the presenter. The end of the Show
 * clip calls Shown and the end of the Hide clip calls Hidden, which is what lets Close finish
 * unloading the scene.
 */
using CAFU.Core.Presentation.View;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using UnityModule;
using UnityModule.AnimationEventDispatcher;

namespace JalsaTia.Common.ParentalGate.Presentation.View.ParentalGate
{
    public class ParentalGate : MonoBehaviour, IView
    {
        private const string TRIGGER_NAME_SHOW = "Show";
        private const string TRIGGER_NAME_HIDE = "Hide";
        private const string TRIGGER_NAME_SHAKE = "Shake";
        
        private const string ANIMATION_CLIP_NAME_SHOW = "Show";
        private const string ANIMATION_CLIP_NAME_HIDE = "Hide";
        private const string ANIMATION_CLIP_NAME_SHAKE = "Shake";
        
        [SerializeField]
        private Image targetColorImage;

        private Image TargetColorImage { get { return targetColorImage; } }
        private void Start()
        {
            Render();
            this.GetPresenter().OnShowAsObservable().Subscribe(_ => GetComponent<Animator>().SetTrigger(TRIGGER_NAME_SHOW));
            this.GetPresenter().OnHideAsObservable().Subscribe(_ => GetComponent<Animator>().SetTrigger(TRIGGER_NAME_HIDE));
            GetComponent<GeneralDispatcher>().OnDispatchEndAsObservable(ANIMATION_CLIP_NAME_SHOW).Subscribe(_ => this.GetPresenter().Shown());
            GetComponent<GeneralDispatcher>().OnDispatchEndAsObservable(ANIMATION_CLIP_NAME_HIDE).Subscribe(_ => this.GetPresenter().Hidden());
            // A failed unlock deactivates the shared EventActivator and plays the shake. When the
            // Shake clip ends, the gate closes, so one wrong answer ends the attempt.
            this.GetPresenter().OnUnlockFailureAsObservable().Subscribe(_ =>
            {
                Singleton<EventActivator>.Instance.Deactivate();
                GetComponent<Animator>().SetTrigger(TRIGGER_NAME_SHAKE);
            });
            GetComponent<GeneralDispatcher>().OnDispatchEndAsObservable(ANIMATION_CLIP_NAME_SHAKE).Subscribe(_ => this.GetPresenter().Close());
        }

        private void Render()
        {
            // Read once from Start, so a later change to the target colour model does not update
            // the image.
            TargetColorImage.sprite = this.GetPresenter().GetTargetColorModel().Sprite;
        }
    }
}
