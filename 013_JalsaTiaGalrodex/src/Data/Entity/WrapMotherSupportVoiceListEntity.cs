namespace JalsaTia.Galrodex.Data.Entity
{
    using CAFU.Generics.Data.Entity;
    using UnityEngine;

    /// <summary>
    /// ラップママ応援ボイスエンティティクラス
    /// </summary>
    public class WrapMotherSupportVoiceListEntity : ScriptableObjectGenericListEntity<AudioClip>
    {
    }
}
