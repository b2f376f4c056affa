/*
 * Wraps a WrapType-to-prefab dictionary supplied at construction and hands out the film prefab for
 * a given WrapType.
 */
namespace JalsaTia.Galrodex.Domain.Model
{
    using System.Collections.Generic;
    using CAFU.Core.Domain.Model;
    using JalsaTia.Galrodex.Domain.Enumerates;
    using UnityEngine;

    /// <summary>
    /// フィルムモデルクラス
    /// </summary>
    public class FilmModel : IFilmModel, IModel
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="filmPrefabs">フィルムプレハブ</param>
        public FilmModel(Dictionary<WrapType, GameObject> filmPrefabs)
        {
            // Keeps the caller's dictionary reference, so later changes to that dictionary show
            // through here.
            this.FilmPrefabs = filmPrefabs;
        }

        /// <summary>
        /// フィルムのプレハブ
        /// </summary>
        Dictionary<WrapType, GameObject> FilmPrefabs { get; set; }

        /// <summary>
        /// フィルムのプレハブを取得する
        /// </summary>
        /// <param name="wrapType">ラップの種類</param>
        /// <returns>フィルムのプレハブ</returns>
        public GameObject GetFilmPrefab(WrapType wrapType)
        {
            // The indexer throws KeyNotFoundException for a WrapType with no entry.
            return this.FilmPrefabs[wrapType];
        }
    }
}
