namespace JalsaTia.Galrodex.Domain.Model
{
    using CAFU.Core.Domain.Model;
    using JalsaTia.Galrodex.Domain.Enumerates;

    /// <summary>
    /// ラップ評価モデルクラス
    /// </summary>
    public class WrapEvaluationModel : IWrapEvaluationModel, IModel
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="star5Seconds">星5を獲得するための秒数</param>
        /// <param name="star4Seconds">星4を獲得するための秒数</param>
        /// <param name="star3Seconds">星3を獲得するための秒数</param>
        /// <param name="star2Seconds">星2を獲得するための秒数</param>
        public WrapEvaluationModel(int star5Seconds, int star4Seconds, int star3Seconds, int star2Seconds)
        {
            // These are stored as given with no ordering check. Whatever reads them has to decide
            // how each threshold compares with the next.
            this.Star5Seconds = star5Seconds;
            this.Star4Seconds = star4Seconds;
            this.Star3Seconds = star3Seconds;
            this.Star2Seconds = star2Seconds;
        }

        /// <summary>
        /// 星5を獲得するための秒数
        /// </summary>
        public int Star5Seconds { get; private set; }

        /// <summary>
        /// 星4を獲得するための秒数
        /// </summary>
        public int Star4Seconds { get; private set; }

        /// <summary>
        /// 星3を獲得するための秒数
        /// </summary>
        public int Star3Seconds { get; private set; }

        /// <summary>
        /// 星2を獲得するための秒数
        /// </summary>
        public int Star2Seconds { get; private set; }
    }
}
