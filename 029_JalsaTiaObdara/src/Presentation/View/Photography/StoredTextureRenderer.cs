/*
 * Shows the saved photo. When StoredTextureEvents confirms a renderable texture, it shows that
 * texture fully opaque and sizes it to the serialized base height, keeping its aspect ratio. It
 * then rotates it from the start rotation. The presenter's load subject makes it visible, and the
 * reshoot subject hides it by setting alpha to zero rather than disabling the object.
 */
using CAFU.WebCam.Domain.Structure.Presentation;
using ExtraUniRx;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Obdara.Presentation.View.Photography
{
    [RequireComponent(typeof(RawImage))]
    public class StoredTextureRenderer :
        UIBehaviour,
        Common.Button.Presentation.View.IButtonView
    {
        #region Monobehavior

        private RawImage rawImage;

        /// <summary>
        /// Target on-screen height in UI units; the width follows from the texture's aspect ratio.
        /// </summary>
        [SerializeField] private float baseHeight;

        #endregion

        #region Getter or Setter

        private RawImage RawImage => rawImage ? rawImage : rawImage = GetComponent<RawImage>();

        private float BaseHeight => baseHeight;

        /// <summary>
        /// Rotation captured in Start; every texture rotation is applied on top of it, so turns do
        /// not add up between photos.
        /// </summary>
        private Quaternion BaseRotation { get; set; }

        #endregion

        #region Zenject

        /// <summary>
        /// Zenject calls this injection method with the shared StoredTextureEvents.
        /// </summary>
        [Zenject.Inject]
        private void Initialize(StoredTextureEvents events)
        {
            events.ConfirmRenderableTexture
                .WhenDid()
                .Subscribe(x =>
                {
                    RawImage.texture = x.Texture;
                    {
                        // Color is a struct, so it is copied, changed and assigned back.
                        var color = RawImage.color;
                        color.a = 1.0f;
                        RawImage.color = color;
                    }

                    {
                        // Example: base height 800 with a 1280×720 texture gives scale 1.111 and a
                        // size of about 1422×800.
                        var scale = BaseHeight / x.Texture.height;
                        RawImage.rectTransform.sizeDelta = new Vector2(x.Texture.width * scale, x.Texture.height * scale);
                    }

                    // Turns the image by the stored RotationAngle about the view axis, then by
                    // 180° about Y, which turns it to face the other way.
                    transform.rotation = BaseRotation * Quaternion.AngleAxis(x.RotationAngle, Vector3.forward) * Quaternion.AngleAxis(180.0f, Vector3.up);
                })
                .AddTo(this);
        }

        #endregion

        #region Unity

        /// <summary>
        /// base.Start runs UIBehaviour's own start before the rotation is captured.
        /// </summary>
        protected override void Start()
        {
            base.Start();

            BaseRotation = transform.rotation;
            {
                this.GetPresenter()
                    .OnLoadSubject()
                    .Subscribe(_ => { Show(); })
                    .AddTo(this);

                this.GetPresenter()
                    .OnReshootSubject()
                    .Subscribe(_ => { Hide(); })
                    .AddTo(this);
            }
        }

        #endregion

        private void Show()
        {
            var color = RawImage.color;
            color.a = 1.0f;
            RawImage.color = color;
        }

        private void Hide()
        {
            // Only alpha is changed, so the texture and size stay and Show can bring the same
            // photo back.
            var color = RawImage.color;
            color.a = 0.0f;
            RawImage.color = color;
        }
    }
}
