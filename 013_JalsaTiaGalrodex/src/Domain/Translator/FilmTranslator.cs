/*
 * Turns the film list entity into a film model keyed by WrapType, mapping each film entry's key to
 * its prefab.
 */
using CAFU.Core.Domain.Translator;
using CAFU.Generics.Data.Entity;
using JalsaTia.Galrodex.Data.Entity;
using JalsaTia.Galrodex.Domain.Enumerates;
using JalsaTia.Galrodex.Domain.Model;
using System.Collections.Generic;
using UnityEngine;

namespace JalsaTia.Galrodex.Domain.Translator
{
    /// <summary>
    /// フィルムのデータ型からドメイン層のモデル型に変換するクラス.
    /// </summary>
    public class FilmTranslator : IModelTranslator<FilmListEntity, IFilmModel>
    {
        /// <summary>
        /// フィルムのデータ型からドメイン層のモデル型に変換する
        /// </summary>
        /// <param name="entity">フィルムを格納したデータ型.</param>
        /// <returns>
        /// フィルムを格納したクラス.
        /// </returns>
        public IFilmModel Translate(FilmListEntity entity)
        {
            var filmPrefabs = new Dictionary<WrapType, GameObject>();

            foreach (FilmEntity film in entity.List)
            {
                // This uses indexer assignment rather than Add, so if two entries share a WrapType
                // the later one wins instead of throwing. An empty list gives an empty map.
                filmPrefabs[film.Key] = film.Value;
            }

            return new FilmModel(filmPrefabs);
        }
    }
}
