namespace JalsaTia.Galrodex.Data.Entity
{
    using CAFU.Generics.Data.Entity;
    using JalsaTia.Galrodex.Domain.Enumerates;
    using UnityEngine;

    /// <summary>
    /// フィルムエンティティクラス
    /// </summary>
    [System.Serializable]
    public class FilmEntity : GenericPairEntity<WrapType, GameObject>
    {
    }

    /// <summary>
    /// フィルムリストエンティティクラス
    /// </summary>
    [System.Serializable]
    public class FilmListEntity : ScriptableObjectGenericPairEntityList<FilmEntity>
    {
    }
}
