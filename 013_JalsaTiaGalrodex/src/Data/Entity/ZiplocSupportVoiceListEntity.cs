namespace JalsaTia.Galrodex.Data.Entity
{
    using CAFU.Generics.Data.Entity;
    using UnityEngine;

    /// <summary>
    /// ジップロックサポートボイスエンティティクラス
    /// </summary>
    public class ZiplocSupportVoiceListEntity : ScriptableObjectGenericListEntity<AudioClip>
    {
    }
}
