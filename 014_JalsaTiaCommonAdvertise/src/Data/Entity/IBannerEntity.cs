using System.Collections.Generic;

namespace JalsaTia.Common.Advertise.Data.Entity
{
    /// <summary>
    /// Raw banner record. URLs and dates stay strings here, while IBannerModel holds them as Uri
    /// and DateTime.
    /// </summary>
    public interface IBannerEntity : CAFU.Core.Data.Entity.IEntity
    {
        int Id { get; }

        ///<summary>
        ///バナー名
        ///</summary>
        string Name { get; }

        ///<summary>
        ///バナー画像URL
        ///</summary>
        string ImageURL { get; }

        ///<summary>
        ///バナーアイコン画像URL
        ///</summary>
        string IconURL { get; }

        ///<summary>
        ///バナー音声URL
        ///</summary>
        string SoundURL { get; }

        ///<summary>
        ///リダイレクトURL
        ///</summary>
        string RedirectURL { get; }

        ///<summary>
        ///表示開始日時
        ///</summary>
        string EnabledAt { get; }

        ///<summary>
        ///表示終了日時
        ///</summary>
        string ExpiredAt { get; }

        ///<summary>
        ///配置場所
        ///</summary>
        string PlaceCode { get; }

        ///<summary>
        ///表示間隔
        ///</summary>
        int Interval { get; }
    }
}
