/*
 * Lets a spawned component receive its model through Initialize.
 */
namespace CAFU.Spawner.Presentation.View
{
    public interface IInitializablePrefab<in TModel>
    {
        void Initialize(TModel model);
    }
}
