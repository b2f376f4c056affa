/*
 * Holds the luggage tutorial's watched flag for LuggageTutorialDataStore. The store persists the
 * flag in PlayerPrefs as 1 or 0.
 */
using System;
using CAFU.Core.Data.Entity;
using UnityEngine;

namespace JalsaTia.Evreto.Data.Entity
{
    /// <summary>
	/// 荷物探し成功チュートリアル用のデータ
	/// </summary>
    [Serializable]
    public class LuggageTutorialEntity : ILuggageTutorialEntity
    {
		/// <summary>
		/// チュートリアルを体験済みかどうか
		/// </summary>
        [SerializeField]
        bool watched;

        public bool Watched
		{
			get { return this.watched; }
			set { this.watched = value; }
		}
    }
}
