namespace JalsaTia.Galrodex.Domain.Model
{
    using CAFU.Core.Domain.Model;

    /// <summary>
    /// ラップに料理を包む結果のモデルクラス
    /// </summary>
    public class EvaluationResultModel : IEvaluationResultModel, ISingletonModel
    {
        /// <summary>
        /// 星の個数
        /// </summary>
        public int Star { get; set; } = 1;
    }
}
