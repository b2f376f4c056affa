using System.Collections.Generic;
using Domain.Model;
using CAFU.Core.Domain.UseCase;
using JalsaTia.Dalrevel.Application.Enumerate;

namespace Domain.UseCase
{
    /// <summary>
    /// Looks up ranks from a point total, so every point-based query depends on each rank's
    /// required point.
    /// </summary>
    public interface IRankUseCase : IUseCase
    {
        /// <summary> ランクモデルリストを取得 </summary>
        IEnumerable<IRankModel> GetRankModelList();
        /// <summary> 指定タイプのランクモデルを取得 </summary>
        IRankModel GetRankModel(RankType type);
        /// <summary> 現在のランクモデルを得る </summary>
        IRankModel GetCurrentRankModel(int point);
        /// <summary> 次のランクモデルを得る </summary>
        IRankModel GetNextRankModel(int point);
        /// <summary> 次の次のランクモデルを得る </summary>
        IRankModel GetNextNextRankModel(int point);
        /// <summary> 次の次のランクモデルがあるかどうか </summary>
        bool HasNextNextRankModel(int point);
    }
}
