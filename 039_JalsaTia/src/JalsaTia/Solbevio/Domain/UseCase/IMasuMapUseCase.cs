#region Namespace
using System.Collections.Generic;
using CAFU.Core.Domain.UseCase;
using JalsaTia.Solbevio.Application.Static;
using JalsaTia.Solbevio.Domain.Model;
using JalsaTia.Solbevio.Domain.Model.Masu;
using JalsaTia.Solbevio.Domain.Repository;
#endregion

namespace JalsaTia.Solbevio.Domain.UseCase
{
    /// <summary>
    /// マスマップに対するユースケース
    /// </summary>
    public interface IMasuMapUseCase : IUseCase
    {
        /// <summary>
        /// マスモデルのマップ
        /// </summary>
        IDictionary<int, IMasuModel> ModelMap { get; }

        /// <summary>
        /// 強制停止する位置を取得
        /// </summary>
        int[] GetForceStopPositions();
    }
}
