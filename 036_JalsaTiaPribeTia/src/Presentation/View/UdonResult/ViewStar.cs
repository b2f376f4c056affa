/*
 * Fades a star in when this component starts. It plays its sound once, then raises the image's
 * alpha every frame.
 */
using JalsaTia.Common.Button.Presentation.View;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.PribeTia.Presentation.View.UdonResult
{
    public class ViewStar : UIBehaviour, IButtonView
    {
        [SerializeField]
        private AudioSource audioSource;
        [SerializeField]
        private Image starImage;
        protected override void Start()
        {
            this.audioSource.Play();
            Observable.EveryUpdate()
                .Subscribe(_ => {
                    AlphaIn();
                })
                .AddTo(this.gameObject);
        }

        private void AlphaIn()
        {
            var color = this.starImage.color;
            // Starting from 0, alpha reaches 1 after 20 frames.
            color.a += 0.05f;
            this.starImage.color = color;
        }
    }
}
