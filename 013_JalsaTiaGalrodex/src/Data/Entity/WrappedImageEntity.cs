namespace JalsaTia.Galrodex.Data.Entity
{
    using CAFU.Generics.Data.Entity;
    using JalsaTia.Galrodex.Domain.Enumerates;
    using UnityEngine;

    /// <summary>
    /// ラップ済み画像エンティティクラス
    /// </summary>
    [System.Serializable]
    public class WrappedImageEntity : GenericPairEntity<DishType, Sprite>
    {
    }

    /// <summary>
    /// ラップ済み画像エンティティのリストクラス
    /// </summary>
    public class WrappedImageEntityList : ScriptableObjectGenericPairEntityList<WrappedImageEntity>
    {
    }
}
