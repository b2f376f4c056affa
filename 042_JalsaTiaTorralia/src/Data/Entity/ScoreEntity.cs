/*
 * Maps a score band, given as a minimum and a maximum, to a TimelineName.Result value, along with
 * a list type over these bands. The values are read-only after serialization.
 */
using System;
using CAFU.Generics.Data.Entity;
using JalsaTia.Torralia.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.Torralia.Data.Entity
{
    /// <summary>
    ///     得点エンティティリスト
    /// </summary>
    public class ScoreEntityList : ScriptableObjectGenericEntityList<ScoreEntity>
    {
    }

    /// <summary>
    ///     得点エンティティ
    /// </summary>
    [Serializable]
    public class ScoreEntity : GenericEntity
    {
        /// <summary>
        /// Nothing here checks that the minimum is at most the maximum or that bands in the list do
        /// not overlap.
        /// </summary>
        [SerializeField]
        private int minimumScore;

        [SerializeField]
        private int maximumScore;

        [SerializeField]
        private TimelineName.Result timeline;

        public int MinimumScore => minimumScore;

        public int MaximumScore => maximumScore;

        public TimelineName.Result Timeline => timeline;
    }
}
