/*
 * Shows a captured texture on a RawImage. Zenject passes StoredTextureEvents to Initialize. Each
 * ConfirmRenderableTexture completion shows the texture fully opaque, scales it to baseHeight,
 * then rotates and mirrors it starting from BaseRotation. Start records BaseRotation from the
 * initial transform. As a load trigger, it emits one Unit as soon as something subscribes.
 */
using System;
using JalsaTia.Common.Button.Presentation.View;
using CAFU.Core.Presentation.View;
using CAFU.WebCam.Domain.Structure.Presentation;
using CAFU.WebCam.Presentation.Presenter;
using ExtraUniRx;
using Zenject;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Obdara.Presentation.View.Finish
{
    public class StoredTextureRenderer : UIBehaviour, IButtonView, ILoadCapturedTextureTrigger
    {
        // Inspector

        [SerializeField]
        float baseHeight;

        // Member

        RawImage rawImage;

         /// <summary>
         /// Caches the RawImage lazily. While the cached value tests false, GetComponent is called
         /// again.
         /// </summary>
         RawImage RawImage
            => this.rawImage = this.rawImage
            ? this.rawImage
            : GetComponent<RawImage>();

        float BaseHeight
            => this.baseHeight;

        Quaternion BaseRotation { get; set; }


        [Inject]
        void Initialize(StoredTextureEvents events)
        {
            events.ConfirmRenderableTexture.WhenDid().Subscribe(x =>
            {
                this.RawImage.texture = x.Texture;

                // Alpha is forced to 1, so the image shows fully opaque whatever alpha it started
                // with.
                var color = this.RawImage.color;
                color.a = 1f;
                this.RawImage.color = color;

                // Scales both sides by one ratio so the height equals baseHeight and the aspect
                // ratio is kept. For example, baseHeight 600 and a 1280x720 texture give a ratio
                // of 0.8333 and a size of about 1066.7x600.
                var ratio = this.BaseHeight / x.Texture.height;
                this.RawImage.rectTransform.sizeDelta = new Vector2(x.Texture.width * ratio, x.Texture.height * ratio);

                // 回転、反転
                transform.rotation = this.BaseRotation * Quaternion.AngleAxis(x.RotationAngle, Vector3.forward) * Quaternion.AngleAxis(180, Vector3.up);
            });
        }

        IObservable<Unit> ILoadCapturedTextureTrigger.TriggerAsObservable()
            => Observable.ReturnUnit();

        protected override void Start()
        {
            base.Start();
            this.BaseRotation = this.transform.rotation;
        }
    }
}
