namespace JalsaTia.Galrodex.Data.Entity
{
    using CAFU.Core.Data.Entity;
    using CAFU.Generics.Data.Entity;
    using JalsaTia.Galrodex.Domain.Enumerates;
    using UnityEngine;

    /// <summary>
    /// ラップチュートリアルエンティティクラス
    /// </summary>
    public class TutorialEntity : IGenericEntity, IEntity
    {
        /// <summary>
        /// ラップチュートリアルフラグ
        /// </summary>
        public bool Watched;
    }
}
