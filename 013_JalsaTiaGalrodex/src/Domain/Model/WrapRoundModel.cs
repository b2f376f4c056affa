namespace JalsaTia.Galrodex.Domain.Model
{
    using System.Collections.Generic;
    using CAFU.Core.Domain.Model;
    using JalsaTia.Galrodex.Domain.Enumerates;

    /// <summary>
    /// ラップ用回転モデルクラス
    /// </summary>
    public class WrapRoundModel : IWrapRoundModel, IModel
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="round">周回</param>
        /// <param name="wrapType">フィルムのタイプ</param>
        /// <param name="dishType">料理のタイプ</param>
        /// <param name="angularVelocity">回転速度</param>
        public WrapRoundModel(int round, WrapType wrapType, DishType dishType, float angularVelocity)
        {
            // DishModel is not set here, so SetDishModel has to follow before IsWrappedAll is
            // used.
            this.Round = round;
            this.WrapType = wrapType;
            this.DishType = dishType;
            this.AngularVelocity = angularVelocity;
        }

        /// <summary>
        /// 周回
        /// </summary>
        public int Round { get; private set; }

        /// <summary>
        /// フィルムのタイプ
        /// </summary>
        public WrapType WrapType { get; private set; }

        /// <summary>
        /// 料理のタイプ
        /// </summary>
        public DishType DishType { get; private set; }

        /// <summary>
        /// 料理モデル
        /// </summary>
        public IDishModel DishModel { get; private set; }

        /// <summary>
        /// 回転速度
        /// </summary>
        public float AngularVelocity { get; private set; }

        /// <summary>
        /// 料理モデルを設定する
        /// </summary>
        /// <param name="dishModel">料理モデル</param>
        public void SetDishModel(IDishModel dishModel)
        {
            // DishModel stays null until this is called. Nothing checks that the dish's DishType
            // matches this round's DishType.
            this.DishModel = dishModel;
        }
    }

    /// <summary>
    /// ラップ用回転モデルリストクラス
    /// </summary>
    public class WrapRoundModelList : IWrapRoundModelList, ISingletonModel
    {
        /// <summary>
        /// ラップ用周回モデルリスト
        /// </summary>
        IList<IWrapRoundModel> RoundModels { get; set; } = new List<IWrapRoundModel>();

        /// <summary>
        /// ラップ用周回モデルの個数
        /// </summary>
        public int Count
        {
            get
            {
                return this.RoundModels.Count;
            }
        }

        /// <summary>
        /// インデックスからモデルを取得する
        /// </summary>
        /// <param name="index">インデックス</param>
        /// <returns>ラップ用周回モデル</returns>
        public IWrapRoundModel GetRoundModel(int index)
        {
            // The index must be in the range 0 to Count - 1. The list is filled only by Add and
            // emptied by Clear, so after Clear every index throws.
            return this.RoundModels[index];
        }

        /// <summary>
        /// モデルを追加する
        /// </summary>
        /// <param name="roundModel">ラップ用周回モデル</param>
        public void Add(IWrapRoundModel roundModel)
        {
            // Rounds are kept in the order they are added, and that order is the index
            // GetRoundModel reads back. Adding nothing stops duplicates.
            this.RoundModels.Add(roundModel);
        }

        /// <summary>
        /// モデルを全て消去する
        /// </summary>
        public void Clear()
        {
            // The list lives in a singleton, so rounds from an earlier play stay until this is
            // called.
            this.RoundModels.Clear();
        }

        /// <summary>
        /// ファクトリクラス
        /// </summary>
        public class Factory : DefaultModelFactory<WrapRoundModelList>
        {
            /// <summary>
            /// 初期化
            /// </summary>
            /// <param name="instance">シングルトンモデル</param>
            protected override void Initialize(WrapRoundModelList instance)
            {
            }
        }

        /// <summary>
        /// 全てラップしたかどうか
        /// </summary>
        public bool IsWrappedAll()
        {
            for (int i = 0; i < this.RoundModels.Count; i++)
            {
                // Every round must have had SetDishModel called before this runs, because a round
                // whose DishModel is still null throws here. With no rounds at all, the loop is
                // skipped and the method returns true.
                if (!this.RoundModels[i].DishModel.Wrapped)
                {
                    return false;
                }
            }

            // Reached only when every round's dish reports Wrapped, so one unwrapped dish anywhere
            // keeps the result false.
            return true;
        }
    }
}
