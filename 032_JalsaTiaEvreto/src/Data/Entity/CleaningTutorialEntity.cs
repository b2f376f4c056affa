/*
 * Carries the cleaning tutorial's watched flag between CleaningTutorialDataStore and its callers.
 * The store persists the flag as 1 or 0 in PlayerPrefs, not through this serialized field.
 */
using System;
using CAFU.Core.Data.Entity;
using UnityEngine;

namespace JalsaTia.Evreto.Data.Entity
{
    /// <summary>
	/// クリーニング成功チュートリアル用のデータ
	/// </summary>
    [Serializable]
    public class CleaningTutorialEntity : ICleaningTutorialEntity
    {
		/// <summary>
		/// チュートリアルを体験済みかどうか
		/// </summary>
        [SerializeField]
        bool watched;

        /// <summary>
        /// チュートリアルを体験したかどうか
        /// </summary>
        public bool Watched
		{
			get { return this.watched; }
			set { this.watched = value; }
		}
    }
}
