namespace ZennoVik.Assemblies.Components
{
    // A raw image resource prefab and its size in pixels.
    public class RawImage : Image
    {
        public float width;
        public float height;
    }
}
