using UnityEngine;

namespace CAFU.WebCam.Domain.Structure.Presentation
{
    /// <summary>A stored frame and the angle the camera was turned by when it was taken.</summary>
    public class RenderableTexture
    {
        public RenderableTexture(Texture2D texture, int rotationAngle)
        {
            Texture = texture;
            RotationAngle = rotationAngle;
        }

        public Texture2D Texture { get; }

        public int RotationAngle { get; }
    }
}
