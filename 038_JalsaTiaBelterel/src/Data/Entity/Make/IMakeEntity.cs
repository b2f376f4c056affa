using CAFU.Generics.Data.Entity;
using static JalsaTia.Belterel.Application.Enumerate.Cosmetics;
using UnityEngine;

namespace JalsaTia.Belterel.Data.Entity.Make
{
    /// <summary>
    /// Makeシーンで生成するPrefabのEntityのInterface
    /// </summary>
    public interface IMakeEntity : IGenericEntity
    {
        /// <summary>
        /// 化粧品の種類
        /// </summary>
        CosmeticsType CosmeticsType { get; }
        
        /// <summary>
        /// 化粧のイメージ画像
        /// </summary>
        Sprite MakeImage { get; }
    }
}
