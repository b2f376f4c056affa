using System;
using System.Collections.Generic;
using CAFU.Core.Domain.UseCase;
using JalsaTia.Belterel.Application.Enumerate;
using static JalsaTia.Belterel.Application.Enumerate.Cosmetics;
using JalsaTia.Belterel.Domain.Model;
using JalsaTia.Belterel.Domain.UseCase.MakeBox;
using UniRx;
using UnityEngine;

namespace JalsaTia.Belterel.Domain.UseCase
{
    /// <summary>
    /// アバターを操作するクラスのインターフェイス
    /// </summary>
    public interface IAvatarUseCase : ISingletonUseCase
    {
        /// <summary>
        /// メイクアップを追加するメソッド
        /// </summary>
        /// <param name="makeBoxModel">メイクボックスModel</param>
        void MakeUp(IMakeBoxModel makeBoxModel);

        /// <summary>
        /// チュートリアル用でメイクアップするメソッド
        /// </summary>
        /// <param name="eyesName">目元の名前</param>
        void MakeUpForGuide(EyesName eyesName);

        /// <summary>
        /// アバターの種類を変更
        /// </summary>
        /// <param name="avatarType">アバターの種類</param>
        void SelectAvatarType(AvatarType avatarType);

        /// <summary>
        /// stickermodelのListにステッカー情報を追加する
        /// </summary>
        /// <param name="stickerModel">ステッカー情報</param>
        void AddStickerModelList(IStickerModel stickerModel);
        
        /// <summary>
        /// stickermodelのListからステッカー情報を削除する
        /// </summary>
        /// <param name="stickerModel">ステッカー情報</param>
        void RemoveStickerModelList(IStickerModel stickerModel);

        /// <summary>
        /// サンプル化粧済みアバター
        /// </summary>
        void SampleMakedAvatar();
        
        /// <summary>
        /// アバターのリグを初期値に戻す
        /// </summary>
        void OnFixAvatarBone();
        
        /// <summary>
        /// Listを初期化する
        /// </summary>
        void InitializeStickerModelList();

        /// <summary>
        /// アバターPrefabを取得するメソッド
        /// </summary>
        /// <returns>アバターPrefab</returns>
        GameObject GetPrefab();
        
        /// <summary>
        /// メイクアイコンの画像を取得するメソッド
        /// </summary>
        /// <param name="makeType">メイクの種類</param>
        /// <param name="sub">追加メイクかどうか</param>
        /// <returns>メイクアイコンの画像</returns>
        Sprite GetMakeUpImage(MakeType makeType, bool sub);

        /// <summary>
        /// stickerModelListを取得する
        /// </summary>
        /// <returns>ステッカー情報のModelのList</returns>
        List<IStickerModel> GetStickerModelList();

        /// <summary>
        /// メイクの監視を取得
        /// </summary>
        /// <returns>メイクの監視</returns>
        IObservable<Unit> OnMakeUpAsObservable();
        
        /// <summary>
        /// メイクの監視を取得
        /// </summary>
        /// <param name="makeType"> メイクボックスの種類 </param>
        /// <param name="makeSub"> サブメイクかどうか </param>
        /// <returns>メイクの監視</returns>
        IObservable<Sprite>OnMakeUpAsObservable(MakeType makeType, bool makeSub);
        
        /// <summary>
        /// アバターのリグを初期値に戻すを監視する
        /// </summary>
        /// <returns>リグを初期値に戻す監視</returns>
        IObservable<Unit> OnFixAvatarBoneAsObservable();
    }
}
