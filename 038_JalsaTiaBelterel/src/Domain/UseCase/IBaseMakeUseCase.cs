using System;
using CAFU.Core.Domain.UseCase;
using JalsaTia.Belterel.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.Belterel.Domain.UseCase
{
    /// <summary>
    /// BaseMakeシーンでの化粧を操作するクラス
    /// </summary>
    public interface IBaseMakeUseCase : IUseCase
    {
        /// <summary>
        /// Avatarの種類をセットする
        /// </summary>
        void SetAvatarType(AvatarType avatarType);
        
        /// <summary>
        /// 次のステータスに変更する
        /// </summary>
        void NextBaseMakeStatusType();

        /// <summary>
        /// BBクリームの場合の付ける物の画像
        /// </summary>
        Sprite GetApplyItemImageForBBCream();

        /// <summary>
        /// BBクリームの色を取得
        /// </summary>
        BBCreamType GetBBCreamType();

        /// <summary>
        /// ベースメイクのステータスの監視を取得
        /// </summary>
        /// <returns>ベースメイクのステータスの</returns>
        IObservable<BaseMakeStatusType> OnChangeBaseMakeStatusTypeAsObservable(); 
    }
}
