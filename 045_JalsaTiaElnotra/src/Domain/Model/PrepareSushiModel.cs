/*
 * Model of one sushi being prepared: a fixed index, type, name plate sprite and one sprite per
 * SushiState, plus a reactive current state that starts at Raw. Observers subscribe to
 * CurrentSushiState to follow state changes, and SushiImageDictionary supplies the sprite that
 * matches each state.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Elnotra.Domain.Enumerates;
using System.Collections.Generic;
using UniRx;
using UnityEngine;

namespace JalsaTia.Elnotra.Domain.Model
{
    /// <summary>
    /// 準備寿司モデル
    /// </summary>
    public class PrepareSushiModel : IPrepareSushiModel
    {
        /// <summary>
        /// 準備寿司モデル
        /// </summary>
        /// <param name="index">インデックス</param>
        /// <param name="sushiType">寿司タイプ</param>
        /// <param name="namePlateImage">ネームプレート画像</param>
        /// <param name="sushiImageDictionary">寿司画像辞書</param>
        public PrepareSushiModel(int index, SushiType sushiType, Sprite namePlateImage, Dictionary<SushiState, Sprite> sushiImageDictionary)
        {
            Index        = index;
            SushiType    = sushiType;
            NamePlateImage = namePlateImage;
            SushiImageDictionary = sushiImageDictionary;
            // Every new model starts in SushiState.Raw. The property is get-only, but any caller
            // can set its Value, and looking up a state missing from the dictionary throws.
            CurrentSushiState    = new ReactiveProperty<SushiState>(SushiState.Raw);
        }

        /// <summary>インデックス</summary>
        public int Index { get; }

        /// <summary>寿司タイプ</summary>
        public SushiType SushiType { get; }
        
        /// <summary>ネームプレート画像</summary>
        public Sprite NamePlateImage { get; }

        /// <summary>寿司画像辞書</summary>
        public Dictionary<SushiState, Sprite> SushiImageDictionary { get; }
        
        /// <summary>現在の寿司ステート</summary>
        public ReactiveProperty<SushiState> CurrentSushiState { get; }
    }
}
