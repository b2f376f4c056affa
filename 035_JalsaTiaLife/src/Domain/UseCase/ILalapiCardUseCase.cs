/*
 * Non-singleton use case that returns the card model at an index.
 */
using CAFU.Core.Domain.UseCase;
using JalsaTia.Life.Domain.Model;

namespace JalsaTia.Life.Domain.UseCase
{
    public interface ILalapiCardUseCase :
        IUseCase
    {
        ILalapiCardModel GetLalapiCard(int index);
    }
}
