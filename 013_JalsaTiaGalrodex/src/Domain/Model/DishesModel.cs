/*
 * Keeps a list of dish models that starts empty, grows through AddDishModel and is searched by
 * DishType.
 */
namespace JalsaTia.Galrodex.Domain.Model
{
    using System.Collections.Generic;
    using System.Linq;
    using CAFU.Core.Domain.Model;
    using JalsaTia.Galrodex.Domain.Enumerates;

    /// <summary>
    /// 料理モデルクラス
    /// </summary>
    public class DishesModel : IDishesModel, IModel
    {
        /// <summary>
        /// 料理モデルのリスト
        /// </summary>
        public IList<IDishModel> DishModels { get; private set; } = new List<IDishModel>();

        /// <summary>
        /// 料理モデルを追加する
        /// </summary>
        /// <param name="dishModel">料理モデル</param>
        public void AddDishModel(IDishModel dishModel)
        {
            // Appends without checking for an existing DishType, so a duplicate type is accepted
            // here and fails only at lookup.
            this.DishModels.Add(dishModel);
        }

        /// <summary>
        /// 料理モデルを取得する
        /// </summary>
        /// <param name="dishType">料理の種類</param>
        /// <returns>料理モデル</returns>
        public IDishModel GetDishModel(DishType dishType)
        {
            // Single throws InvalidOperationException unless exactly one model matches, so the
            // call throws when no model of that type was added or when two were.
            return this.DishModels.Single((dishModel) => dishModel.DishType == dishType);
        }

        /// <summary>
        /// 料理の数
        /// </summary>
        public int Num
        {
            get
            {
                return this.DishModels.Count;
            }
        }
    }
}
