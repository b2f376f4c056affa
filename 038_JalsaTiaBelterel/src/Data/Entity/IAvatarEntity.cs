using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Belterel.Data.Entity
{
    /// <summary>
    /// アバターのEntityのInterface
    /// </summary>
    public interface IAvatarEntity : IGenericEntity
    {
        /// <summary>
        /// アバターの種類のプロパティ
        /// </summary>
        GameObject Prefab { get; }
    }
}
