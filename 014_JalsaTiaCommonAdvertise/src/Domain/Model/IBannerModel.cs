using System;
using CAFU.Core.Domain.Model;
using UniRx;
using UnityEngine;

namespace JalsaTia.Common.Advertise.Domain.Model
{
    /// <summary>
    /// Banner in domain form. Each asset has a URL, a Load method and a BehaviorSubject cache, so a
    /// late reader gets the last loaded value through Value without loading again. The title-screen
    /// Banner depends on this by reading Image and Sound directly. A cache may hold null before
    /// loading or after a failed load, so readers check for null. Unload releases the cached image
    /// and sound.
    /// </summary>
    public interface IBannerModel : IModel
    {
        /// <summary>
        /// バナーID
        /// </summary>
        int Id { get; }

        /// <summary>
        /// バナー名
        /// </summary>
        string Name { get; }


        /// <summary>
        /// バナー画像URL
        /// </summary>
        Uri ImageURL { get; }

        /// <summary>
        /// バナー画像キャッシュ
        /// </summary>
        UniRx.BehaviorSubject<Texture> Image { get; }

        /// <summary>
        /// バナーアイコン画像URL
        /// </summary>
        Uri IconURL { get; }

        /// <summary>
        /// バナーアイコン画像キャッシュ
        /// </summary>
        UniRx.BehaviorSubject<Texture> Icon { get; }

        /// <summary>
        /// バナー音声URL
        /// </summary>
        Uri SoundURL { get; }

        /// <summary>
        /// バナー音声キャッシュ
        /// </summary>
        UniRx.BehaviorSubject<AudioClip> Sound { get; }

        /// <summary>
        /// リダイレクトURL
        /// </summary>
        Uri RedirectURL { get; }

        /// <summary>
        /// 表示開始日時
        /// </summary>
        DateTime EnabledAt { get; }

        /// <summary>
        /// 表示終了日時
        /// </summary>
        DateTime ExpiredAt { get; }

        /// <summary>
        /// 配置場所
        /// </summary>
        string PlaceCode { get; }

        /// <summary>
        /// 表示間隔
        /// </summary>
        int Interval { get; }

        /// <summary>
        /// バナーモデルを読み込みます
        /// </summary>
        /// <returns>The banner model as observable.</returns>
        IObservable<IBannerModel> LoadAsObservable();

        /// <summary>
        /// 画像テクスチャを読み込みます
        /// </summary>
        /// <returns>The image as observable.</returns>
        IObservable<Texture> LoadImageAsObservable();

        /// <summary>
        /// アイコンテクスチャを読み込みます
        /// </summary>
        /// <returns>The icon as observable.</returns>
        IObservable<Texture> LoadIconAsObservable();

        /// <summary>
        /// サウンドクリップを読み込みます
        /// </summary>
        /// <returns>The audio clip as observable.</returns>
        IObservable<AudioClip> LoadSoundAsObservable();

        /// <summary>
        /// ユーザがもつ画像、効果音を開放
        /// </summary>
        void Unload();
    }
}
