namespace ZennoVik.Assemblies.Core
{
    // Marks an Image assembly drawn from a raw image.
    public interface IAssemblyRawImage { }
}
