/*
 * Contract for a loader that switches the app over to one pavilion.
 */
namespace JalsaTia.Common.PavilionLoader.Domain.UseCase
{
    public interface IPavilionLoader
    {
        void Load();
    }
}
