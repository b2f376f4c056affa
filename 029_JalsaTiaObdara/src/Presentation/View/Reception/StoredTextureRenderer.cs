/*
 * Shows a stored captured texture on this object's RawImage each time
 * StoredTextureEvents.ConfirmRenderableTexture fires. The image is made opaque, sized to a fixed
 * height and rotated on top of the rotation recorded in Start, so events are expected to arrive
 * after Start has run.
 */
using System;
using CAFU.WebCam.Domain.Structure.Presentation;
using CAFU.WebCam.Presentation.Presenter;
using ExtraUniRx;
using JalsaTia.Common.Button.Presentation.View;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Zenject;

namespace JalsaTia.Obdara.Presentation.View.Reception {
    /// <summary>ビデオカメラで撮影した録画サムネイルの表示</summary>
    [RequireComponent(typeof(RawImage))]
    public class StoredTextureRenderer : UIBehaviour, IButtonView, ILoadCapturedTextureTrigger {
        private RawImage rawImage;
        /// <summary>
        /// Looks up the RawImage once and caches it; RequireComponent makes sure one is attached.
        /// </summary>
        private RawImage RawImage => rawImage ? rawImage : rawImage = GetComponent<RawImage>();
        private Quaternion BaseRotation => this.baseRotation;

        private Quaternion baseRotation;
        [SerializeField] private float baseHeight;

        private float BaseHeight => this.baseHeight;

        /// <summary>管理クラスの初期化</summary>
        [Inject]
        private void Initialize(StoredTextureEvents events) {
            events.ConfirmRenderableTexture.WhenDid().Subscribe(x => {
                this.RawImage.texture = x.Texture;

                var color = this.RawImage.color;
                color.a = 1;
                this.RawImage.color = color;

                // Keeps the aspect ratio at the serialized height: with baseHeight 400 and a
                // 1280x720 texture, scale is about 0.556 and sizeDelta becomes about 711x400.
                var scale = this.BaseHeight / x.Texture.height;
                this.RawImage.rectTransform.sizeDelta = new Vector2(x.Texture.width * scale, x.Texture.height * scale);

                // Applies RotationAngle about Z and 180 degrees about Y to the recorded starting
                // rotation, so repeated events replace the rotation instead of piling up.
                this.transform.rotation = this.BaseRotation
                                          * Quaternion.AngleAxis(x.RotationAngle, Vector3.forward)
                                          * Quaternion.AngleAxis(180, Vector3.up);
            });
        }

        IObservable<Unit> ILoadCapturedTextureTrigger.TriggerAsObservable() {
            // Emits one Unit at once, so loading starts as soon as something subscribes.
            return Observable.ReturnUnit();
        }

        protected override void Start() {
            base.Start();
            
            this.baseRotation = this.transform.rotation;
        }
    }
}
