/*
 * Shows the finish overlay. The background Image is hidden at start, and on the first
 * finish-result event it is enabled and the attached AudioSource plays. RequireComponent
 * guarantees that both GetComponent calls find their component.
 */
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.PribeTia.Presentation.View.UdonResult
{
    [RequireComponent(typeof(Image))]
    [RequireComponent(typeof(AudioSource))]
    public class FinishResult : UIBehaviour, CAFU.Core.Presentation.View.IView
    {
        private Image background;
        private AudioSource adVoice;
        
        private Image Background
        {
            get { return this.background; }
        }

        private AudioSource AdVoice
        {
            get { return this.adVoice; }
        }


        protected override void Start()
        {
            base.Start();
            this.background = GetComponent<Image>();
            this.adVoice = GetComponent<AudioSource>();
            // Hidden here so the overlay stays invisible until that first event arrives.
            this.Background.enabled = false;

            this.GetPresenter().OnFinishResultAsObservable()
                .Take(1)
                .Subscribe(_ => {
                    this.Background.enabled = true;
                    this.AdVoice.Play();
                })
                .AddTo(this);
        }
    }
}
