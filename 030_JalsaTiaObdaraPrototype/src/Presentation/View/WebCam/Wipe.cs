/*
 * Displays each captured texture. After every webcam capture event, the injected handler assigns
 * the emitted texture to this object's RawImage, which is looked up once and cached.
 */
using CAFU.Core;
using CAFU.WebCam.Domain.Structure.Presentation;
using ExtraUniRx;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace JalsaTia.Obdara.Prototype.Presentation.View.WebCam
{
    [RequireComponent(typeof(RawImage))]
    public class Wipe : MonoBehaviour
    {
        private RawImage RawImage => rawImage ? rawImage : rawImage = GetComponent<RawImage>();
        private RawImage rawImage;

        [Inject]
        private void Initialize(WebCamEvents events)
        {
            events.Capture.WhenDid()
                .Subscribe(x => RawImage.texture = x);
        }
    }
}
