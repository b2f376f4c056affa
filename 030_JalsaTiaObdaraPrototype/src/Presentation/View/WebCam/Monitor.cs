/*
 * Shows the webcam output in a RawImage. Render and Clear set the texture. Injected webcam events
 * make the image white after play, clear before stop, and halve its size once the texture size is
 * confirmed.
 */
using CAFU.Core;
using CAFU.WebCam.Domain.Structure.Presentation;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using ExtraUniRx;
using UniRx;
using UnityEngine.EventSystems;

namespace JalsaTia.Obdara.Prototype.Presentation.View.WebCam
{
    [RequireComponent(typeof(RawImage))]
    public class Monitor : MonoBehaviour
    {
        /// <summary>
        /// Looks up the RawImage on first access and caches it; RequireComponent guarantees one is
        /// present.
        /// </summary>
        private RawImage RawImage => rawImage ? rawImage : rawImage = GetComponent<RawImage>();
        private RawImage rawImage;

        public void Render(Texture texture)
        {
            RawImage.texture = texture;
        }

        public void Clear()
        {
            RawImage.texture = null;
        }

        [Inject]
        private void Initialize(WebCamEvents events)
        {
            events.Play.WhenDid().Subscribe(_ => RawImage.color = Color.white);
            events.Stop.WhenWill().Subscribe(_ => RawImage.color = Color.clear);

            // This multiplies the current size rather than setting it, so 640x480 becomes 320x240.
            // Each further event halves the size again.
            events.ConfirmTextureSize.WhenDid()
                .Subscribe(_ => 
                    GetComponent<RectTransform>()
                    .sizeDelta *= 0.5f);
        }
    }
}
