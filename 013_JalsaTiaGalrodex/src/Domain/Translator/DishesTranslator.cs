/*
 * Builds the dishes model by walking every DishType value. For each dish it pairs the dish's
 * prefab with one sprite picked at random from that dish's image entity.
 */
using CAFU.Core.Domain.Translator;
using CAFU.Generics.Data.Entity;
using JalsaTia.Galrodex.Data.Entity;
using JalsaTia.Galrodex.Domain.Enumerates;
using JalsaTia.Galrodex.Domain.Model;
using System;
using UnityEngine;

namespace JalsaTia.Galrodex.Domain.Translator
{
    /// <summary>
    /// 料理ごとのデータをドメイン層のモデル型に変換するクラス.
    /// </summary>
    public class DishesTranslator : IModelTranslator<DishPrefabEntityList, DishImageEntityList, IDishesModel>
    {
        /// <summary>
        /// 料理ごとのデータ型からドメイン層のモデル型に変換する
        /// </summary>
        /// <param name="prefabEntityList">料理ごとのPrefabのデータを保持するクラス.</param>
        /// <param name="imageEntityList">料理ごとのImageのデータを保持するクラス.</param>
        /// <returns>料理ごとの情報を保持するクラス.</returns>
        public IDishesModel Translate(DishPrefabEntityList prefabEntityList, DishImageEntityList imageEntityList)
        {
            IDishesModel dishesModel = new DishesModel();

            // The loop is driven by Enum.GetValues, so adding a DishType value makes this look up
            // prefab and image entries for it too.
            foreach (DishType dishType in Enum.GetValues(typeof(DishType)))
            {
                Sprite[] sprites = imageEntityList.GetChildEntity(dishType).Value.DishSprites;
                // The int overload of Random.Range excludes the maximum, so with 3 sprites the
                // index is 0, 1 or 2. A dish with no sprites would index sprites[0] and throw. The
                // pick is made again on each call, so two translations may differ.
                IDishModel dishModel = new DishModel(dishType, prefabEntityList.GetChildEntity(dishType).Value, sprites[UnityEngine.Random.Range(0, sprites.Length)]);
                dishesModel.AddDishModel(dishModel);
            }

            return dishesModel;
        }
    }
}
