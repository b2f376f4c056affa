/*
 * Looks up skewer models either by a given SkewerType or at random, and both calls return an
 * ISkewerModel.
 */
using Domain.Model;
using CAFU.Core.Domain.UseCase;
using JalsaTia.Dalrevel.Application.Enumerate;

namespace Domain.UseCase
{
    public interface ISkewerUseCase : IUseCase
    {
        /// <summary> クシカツモデルを取得する </summary>
        ISkewerModel GetSkewerModel(SkewerType type);
        /// <summary> ランダムにクシカツを取得する </summary>
        ISkewerModel GetSkewerModelRandomly();
    }
}
