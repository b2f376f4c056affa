/*
 * Defines a ScriptableObject list of pairs that map an int key to a ResultEntity. It also defines
 * ResultEntity itself, which names two JumpCircleResult timelines.
 */
using CAFU.Core.Data.Entity;
using CAFU.Generics.Data.Entity;
using static JalsaTia.Torvivan.Domain.Enumerates.TimelineName;
using UnityEngine;

namespace JalsaTia.Torvivan.Data.Entity.ScriptableObject
{
    public class ResultPairEntityList : ScriptableObjectGenericPairEntityList<ResultPairEntity>
    {

    }

    [System.Serializable]
    public class ResultPairEntity : GenericPairEntity<int, ResultEntity>
    {

    }
}

namespace JalsaTia.Torvivan.Data.Entity
{
    /// <summary>
    /// リザルトエンティティ.
    /// </summary>
    [System.Serializable]
    public class ResultEntity : IResultEntity
    {

        /// <summary>
        /// Both timeline names are private serialized fields. Unity serialization fills them from
        /// the asset, and code can only read them through the getters below.
        /// </summary>
        [SerializeField]
        private JumpCircleResult resultTimelineName;

        /// <summary>
        /// リザルトのタイムラインネーム
        /// </summary>
        public JumpCircleResult ResultTimelineName => resultTimelineName;

        [SerializeField]
        private JumpCircleResult starTimelineName;

        /// <summary>
        /// スター数用リザルトのタイムラインネーム
        /// </summary>
        public JumpCircleResult StarTimelineName => starTimelineName;
    }
}
