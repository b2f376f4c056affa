namespace JalsaTia.Galrodex.Domain.Model
{
    using CAFU.Core.Domain.Model;
    using JalsaTia.Galrodex.Domain.Enumerates;

    /// <summary>
    /// ジップロック評価モデルクラス
    /// </summary>
    public class ZiplocEvaluationModel : IZiplocEvaluationModel, IModel
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="star5Count">星5を獲得するためのカウント</param>
        /// <param name="star4Count">星4を獲得するためのカウント</param>
        /// <param name="star3Count">星3を獲得するためのカウント</param>
        /// <param name="star2Count">星2を獲得するためのカウント</param>
        public ZiplocEvaluationModel(int star5Count, int star4Count, int star3Count, int star2Count)
        {
            // These are stored as given with no ordering check between the star levels. Whatever
            // reads them sets how each count compares with the next.
            this.Star5Count = star5Count;
            this.Star4Count = star4Count;
            this.Star3Count = star3Count;
            this.Star2Count = star2Count;
        }

        /// <summary>
        /// 星5を獲得するためのカウント
        /// </summary>
        public int Star5Count { get; private set; }

        /// <summary>
        /// 星4を獲得するためのカウント
        /// </summary>
        public int Star4Count { get; private set; }

        /// <summary>
        /// 星3を獲得するためのカウント
        /// </summary>
        public int Star3Count { get; private set; }

        /// <summary>
        /// 星2を獲得するためのカウント
        /// </summary>
        public int Star2Count { get; private set; }
    }
}
