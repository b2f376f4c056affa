// Stand-in for Zenject's IInitializable: bound objects whose Initialize the scene context calls once.
namespace Zenject
{
    public interface IInitializable
    {
        void Initialize();
    }
}
