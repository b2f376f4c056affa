namespace JalsaTia.Galrodex.Data.Entity
{
    using CAFU.Generics.Data.Entity;
    using JalsaTia.Galrodex.Domain.Enumerates;
    using UnityEngine;

    /// <summary>
    /// 料理プレハブエンティティクラス
    /// </summary>
    [System.Serializable]
    public class DishPrefabEntity : GenericPairEntity<DishType, GameObject>
    {
    }

    /// <summary>
    /// 料理プレハブエンティティのリストクラス
    /// </summary>
    public class DishPrefabEntityList : ScriptableObjectGenericPairEntityList<DishPrefabEntity>
    {
    }
}
