namespace CAFU.Core.Utility
{
    /// <summary>Marks a type whose factory hands out one shared instance.</summary>
    public interface ISingleton
    {
    }
}
