namespace ZennoVik.Assemblies.Core
{
    // Marks an Image assembly drawn from a sprite sheet.
    public interface IAssemblySprite { }
}
