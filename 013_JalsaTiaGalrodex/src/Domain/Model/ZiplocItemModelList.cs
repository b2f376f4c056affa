/*
 * Keeps one list of IZiplocItemModel per ZiplocItemType and returns each list by type. The six
 * lists come from the constructor. GetZiplocModel is a plain dictionary lookup. Clear resets every
 * stored model and then empties the map, so any lookup after Clear fails.
 */
using JalsaTia.Galrodex.Domain.Enumerates;
using System.Collections.Generic;

namespace JalsaTia.Galrodex.Domain.Model
{
    /// <summary>
    /// ジップロックアイテムモデルのリスト.
    /// </summary>
    public class ZiplocItemModelList : IZiplocItemModelList
    {
        /// <summary>
        /// Holds six entries, one for each type set in the constructor; Clear empties it and
        /// nothing refills it.
        /// </summary>
        private IDictionary<ZiplocItemType, IList<IZiplocItemModel>> ZiplocItemMap;

        /// <summary>
        /// Initializes a new instance of the <see cref="ZiplocItemModelList"/> class.
        /// </summary>
        /// <param name="fruitVegetableModels">果物・野菜アイテムモデルのリスト.</param>
        /// <param name="snackModels">おやつアイテムモデルのリスト.</param>
        /// <param name="stationaryModels">文房具アイテムモデルのリスト.</param>
        /// <param name="meatFishModels">肉・魚アイテムモデルのリスト.</param>
        /// <param name="toy01Models">おもちゃ01アイテムモデルのリスト.</param>
        /// <param name="toy02Models">おもちゃ02アイテムモデルのリスト.</param>
        public ZiplocItemModelList(
            IList<IZiplocItemModel> fruitVegetableModels,
            IList<IZiplocItemModel> snackModels,
            IList<IZiplocItemModel> stationaryModels,
            IList<IZiplocItemModel> meatFishModels,
            IList<IZiplocItemModel> toy01Models,
            IList<IZiplocItemModel> toy02Models
        )
        {
            // The lists are stored as references and are not copied, so changes the caller later
            // makes to a list show through GetZiplocModel.
            ZiplocItemMap = new Dictionary<ZiplocItemType, IList<IZiplocItemModel>>()
            {
                [ZiplocItemType.FruitVegetable] = fruitVegetableModels,
                [ZiplocItemType.Snack] = snackModels,
                [ZiplocItemType.Stationary] = stationaryModels,
                [ZiplocItemType.MeatFish] = meatFishModels,
                [ZiplocItemType.Toy01] = toy01Models,
                [ZiplocItemType.Toy02] = toy02Models
            };
        }

        /// <summary>
        /// ジップロックアイテム種類ごとのジップロックアイテムモデルのリストを取得.
        /// </summary>
        /// <param name="itemType">ジップロックアイテム種類.</param>
        /// <returns>ジップロックアイテム種類ごとのジップロックアイテムモデルのリスト.</returns>
        public IList<IZiplocItemModel> GetZiplocModel(ZiplocItemType itemType)
        {
            // This is a Dictionary indexer, so it throws KeyNotFoundException after Clear, or for
            // any ZiplocItemType value outside the six set in the constructor.
            return ZiplocItemMap[itemType];
        }

        /// <summary>
        /// モデルのオブジェクトが保持する情報を削除.
        /// </summary>
        public void Clear()
        {
            foreach (IList<IZiplocItemModel> ziplocItemModels in ZiplocItemMap.Values)
            {
                // If one list object was passed for two types, its models are visited and cleared
                // twice.
                foreach (IZiplocItemModel ziplocItemModel in ziplocItemModels)
                {
                    ziplocItemModel.Clear();
                }
            }
            // This removes the entries only and does not empty the lists, so the caller's own list
            // objects still hold their models.
            ZiplocItemMap.Clear();
        }
    }
}
