/*
 * Before/after event pairs for the camera. Render carries the playing WebCamTexture, Capture
 * carries the captured frame (null before capture), ConfirmTextureSize carries the real frame
 * size, and the rest carry no value.
 */
using ExtraUniRx;
using UniRx;
using UnityEngine;

namespace CAFU.WebCam.Domain.Structure.Presentation
{
    /// <summary>What the camera does, each told before (Will) and after (Did) it happens.</summary>
    public class WebCamEvents
    {
        public readonly TenseSubject<Unit> Initialize = new TenseSubject<Unit>();
        public readonly TenseSubject<Unit> Play = new TenseSubject<Unit>();
        public readonly TenseSubject<Unit> Stop = new TenseSubject<Unit>();
        public readonly TenseSubject<Texture2D> Capture = new TenseSubject<Texture2D>();
        public readonly TenseSubject<WebCamTexture> Render = new TenseSubject<WebCamTexture>();
        public readonly TenseSubject<Vector2> ConfirmTextureSize = new TenseSubject<Vector2>();
    }
}
