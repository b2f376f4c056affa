// Stand-in for Unity's UnityEngine.WebCamTexture: no camera; its size, rotation and mirroring are plain values and its frame is blank.
namespace UnityEngine
{
    public class WebCamTexture : Texture
    {
        public WebCamTexture()
        {
            width = 640;
            height = 480;
        }

        public bool isPlaying { get; private set; }
        public int videoRotationAngle { get; set; }
        public bool videoVerticallyMirrored { get; set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public Color[] GetPixels() => new Color[width * height];
    }
}
