using CAFU.Core.Domain.Model;

namespace JalsaTia.PribeTia.Domain.Model
{
    /// <summary>
    /// スコア情報のModelインターフェイス
    /// </summary>
    public interface IScoreModel : IModel
    {
        /// <summary>
        /// うどんスコア
        /// </summary>
        int UdonScore { get; set; }
        /// <summary>
        /// ネギスコア
        /// </summary>
        int NegiScore { get; set; }
    }
}
