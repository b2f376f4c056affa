using CAFU.Generics.Data.Entity;
using JalsaTia.Belterel.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.Belterel.Data.Entity.MakeBox
{
    /// <summary>
    /// メイクボックスのEntityのInterface
    /// </summary>
    public interface IMakeBoxEntity : IGenericEntity
    {
        /// <summary>
        /// メイクの種類
        /// </summary>
        MakeType MakeType { get; }
        
        /// <summary>
        /// メイクアイコンの画像
        /// </summary>
        Sprite MakeIconImage { get; }
        
        /// <summary>
        /// 化粧品の画像
        /// </summary>
        Sprite CosmeticsImage { get; }
    }
}
