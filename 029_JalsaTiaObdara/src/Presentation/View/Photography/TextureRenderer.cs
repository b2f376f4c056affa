/*
 * Shows the live web-cam feed on a RawImage. The Render event gives the WebCamTexture to draw.
 * ConfirmTextureSize sizes the image to the serialized base height, keeping the camera's aspect
 * ratio. Every frame after a texture arrives, the image is rotated from its start rotation by the
 * camera's reported rotation angle. It is flipped about X when the feed is vertically mirrored,
 * and always turned 180° about Y.
 */
using CAFU.WebCam.Domain.Structure.Presentation;
using ExtraUniRx;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Obdara.Presentation.View.Photography
{
    [RequireComponent(typeof(RawImage))]
    public class TextureRenderer : MonoBehaviour
    {
        #region Monobehavior

        private RawImage rawImage;

        [SerializeField] private float baseHeight;

        #endregion

        #region Getter or Setter

        /// <summary>
        /// Same lazy lookup as a cached field, written with Unity's overloaded != null test.
        /// </summary>
        private RawImage RawImage => rawImage != null ? rawImage : rawImage = GetComponent<RawImage>();

        private float BaseHeight => baseHeight;

        private Quaternion BaseRotation { get; set; }

        /// <summary>
        /// Stays null until the first Render event; the per-frame rotation is skipped until then.
        /// </summary>
        private WebCamTexture WebCamTexture { get; set; }

        #endregion

        #region Unity

        private void Start()
        {
            BaseRotation = transform.rotation;
        }

        #endregion

        #region Zenject

        [Zenject.Inject]
        private void Initialize(WebCamEvents events)
        {
            events.Render
                .WhenDid()
                .Subscribe(x =>
                {
                    RawImage.texture = x;
                    WebCamTexture = x;
                })
                .AddTo(this);

            events.ConfirmTextureSize
                .WhenDid()
                .Subscribe(size =>
                {
                    // Example: base height 960 and a 640×480 feed give scale 2 and a size of
                    // 1280×960.
                    var scale = BaseHeight / size.y;
                    RawImage.rectTransform.sizeDelta = new Vector2(size.x * scale, size.y * scale);
                })
                .AddTo(this);

            // Runs every frame because the camera's rotation and mirroring can change while it
            // plays.
            this.UpdateAsObservable()
                .Where(_ => WebCamTexture != null)
                .Subscribe(_ =>
                    transform.rotation =
                        BaseRotation * Quaternion.AngleAxis(WebCamTexture.videoRotationAngle, Vector3.forward) *
                        Quaternion.AngleAxis(WebCamTexture.videoVerticallyMirrored ? 180 : 0, Vector3.right) *
                        Quaternion.AngleAxis(180.0f, Vector3.up)
                )
                .AddTo(this);
        }

        #endregion
    }
}
