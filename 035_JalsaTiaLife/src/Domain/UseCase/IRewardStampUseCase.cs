/*
 * Maps a point value to a stamp page, and a point and card to the next scene.
 */
using CAFU.Core.Domain.UseCase;
using JalsaTia.Life.Application.Enumerate;

namespace JalsaTia.Life.Domain.UseCase
{
    public interface IRewardStampUseCase :
        IUseCase
    {
        int GetPage(int point);
        SceneName GetNextSceneName(int point, int card);
    }
}
