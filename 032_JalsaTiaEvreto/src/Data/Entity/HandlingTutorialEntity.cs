/*
 * Holds the handling tutorial's watched flag for HandlingTutorialDataStore. The store saves the
 * flag in PlayerPrefs as 1 or 0.
 */
using System;
using UnityEngine;

namespace JalsaTia.Evreto.Data.Entity
{
	/// <summary>
	/// 荷物探し成功チュートリアル用のデータ
	/// </summary>
    [Serializable]
    public class HandlingTutorialEntity : IHandlingTutorialEntity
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
