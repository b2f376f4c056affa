/*
 * Chooses the scene to load after payment from a point value.
 */
using CAFU.Core.Domain.UseCase;
using JalsaTia.Life.Application.Enumerate;

namespace JalsaTia.Life.Domain.UseCase
{
    public interface IPaymentUseCase :
        IUseCase
    {
        SceneName GetNextSceneName(int point);
    }
}
