/*
 * Declares the singleton score model: the score is observable, while the incorrect answer count is
 * a plain integer.
 */
using CAFU.Core.Domain.Model;
using UniRx;
namespace JalsaTia.Brinenex.Domain.Model
{
    public interface IScoreModel : ISingletonModel
    {
        /// <summary>
        /// 得点
        /// </summary>
        ReactiveProperty<int> Score { get; set; }
        
        /// <summary>
        /// 不正解の回数
        /// </summary>
        int IncorrectCount { get; set; }
    }
}
