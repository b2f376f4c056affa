using CAFU.Core.Domain.Model;
using System.Collections.Generic;
using JalsaTia.Elnotra.Domain.Enumerates;
using UniRx;
using UnityEngine;

namespace JalsaTia.Elnotra.Domain.Model
{
	/// <summary>
	/// 準備する寿司モデルのインターフェース
	/// </summary>
	public interface IPrepareSushiModel : IModel
	{
		/// <summary>
		/// インデックス（番号）
		/// </summary>
		int Index { get; }
		
		/// <summary>
		/// 寿司の種類
		/// </summary>
		SushiType SushiType { get; }
		
		/// <summary>
		/// ネームプレートイメージ
		/// </summary>
		Sprite NamePlateImage { get; }

		/// <summary>
		/// 寿司イメージディクショナリ
		/// </summary>
		Dictionary<SushiState, Sprite> SushiImageDictionary { get; }
		
		/// <summary>
		/// 現在の寿司状態
		/// </summary>
		ReactiveProperty<SushiState> CurrentSushiState { get; }
	}
}
