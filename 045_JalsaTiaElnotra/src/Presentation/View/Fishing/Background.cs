/*
 * Plays the fishing background's AudioSource on a press, but only while the global EventActivator
 * has input active. Activation and deactivation toggle RawImage.raycastTarget, and the press
 * filter reads that same flag. While deactivated, the image therefore neither takes raycasts nor
 * plays sound. All three subscriptions are tied to this object's lifetime through AddTo.
 */
using CAFU.Core.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Elnotra.Presentation.View.Fishing
{
    public class Background : UIBehaviour, IView
    {
        AudioSource AudioSource { get; set; }
        RawImage RawImage { get; set; }

        // Unity.

        protected override void Start()
        {
            base.Start();
            this.AudioSource = GetComponent<AudioSource>();
            this.RawImage = GetComponent<RawImage>();
            UnityModule.Singleton<EventActivator>.Instance.OnActivateAsObservable()
                .Subscribe(_ => this.RawImage.raycastTarget = true)
                .AddTo(this);
            UnityModule.Singleton<EventActivator>.Instance.OnDeactivateAsObservable()
                .Subscribe(_ => this.RawImage.raycastTarget = false)
                .AddTo(this);
            this.OnPointerDownAsObservable()
                .Where(_ => this.RawImage.raycastTarget)
                .Subscribe(_ => this.AudioSource.Play())
                .AddTo(this);
        }
    }
}
