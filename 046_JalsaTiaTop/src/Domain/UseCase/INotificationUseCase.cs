/*
 * A notification use case keyed by an int id, offering a shown-state check and a show action.
 */
namespace JalsaTia.Top.Domain.UseCase
{
    using CAFU.Core.Domain.UseCase;

    public interface INotificationUseCase : IUseCase
    {
        bool HasShown(int id);

        void Show(int id);
    }
}
