using ExtraUniRx;
using UniRx;

namespace CAFU.WebCam.Domain.Structure.Presentation
{
    /// <summary>The captured frame saved, and a saved frame loaded ready to show.</summary>
    public class StoredTextureEvents
    {
        public readonly TenseSubject<Unit> Save = new TenseSubject<Unit>();
        public readonly TenseSubject<RenderableTexture> ConfirmRenderableTexture = new TenseSubject<RenderableTexture>();
    }
}
