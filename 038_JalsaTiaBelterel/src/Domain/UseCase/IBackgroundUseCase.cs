using System;
using CAFU.Core.Domain.UseCase;
using JalsaTia.Belterel.Application.Enumerate;
using JalsaTia.Belterel.Data.Entity;
using UnityEngine;

namespace JalsaTia.Belterel.Domain.UseCase
{
    /// <summary>
    /// 背景を操作するクラスのインターフェイス
    /// </summary>
    public interface IBackgroundUseCase : ISingletonUseCase
    {
        /// <summary>
        /// 背景Typeを初期化する
        /// </summary>
        void InitializeBackgroundType();

        /// <summary>
        /// 背景Typeを変更する
        /// </summary>
        void ChangeBackgroundType();

        /// <summary>
        /// 現在の背景を取得するメソッド
        /// </summary>
        /// <returns>現在の背景</returns>
        Texture2D GetCurrentBackgroundImage();

        /// <summary>
        /// 次の背景を取得するメソッド
        /// </summary>
        /// <returns>次の背景</returns>
        Texture2D GetNextBackgroundImage();

        /// <summary>
        /// 現在の背景Entityを取得するメソッド
        /// </summary>
        /// <returns>現在の背景Entity</returns>
        IMagazineEntity GetCurrentMagazineEntity();

        /// <summary>
        /// 背景Type変更の監視を取得
        /// </summary>
        /// <returns>背景Type変更の監視</returns>
        IObservable<BackgroundType> OnChangeBackgroundTypeAsObservable();
    }
}
