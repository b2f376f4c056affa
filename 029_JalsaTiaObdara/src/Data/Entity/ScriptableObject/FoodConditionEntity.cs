/*
 * Inspector-set counts, an upper count and a threshold count, paired with one special-bento food
 * type through FoodConditionPairEntity.
 */
using System;
using CAFU.Core.Data.Entity;
using UnityEngine;

namespace JalsaTia.Obdara.Data.Entity.ScriptableObject
{
    [Serializable]
    public class FoodConditionEntity : IFoodConditionEntity
    {
        [SerializeField]
        private int upperCount = default;
        [SerializeField]
        private int thresholdCount = default;

        public int UpperCount => upperCount;
        public int ThresholdCount => thresholdCount;
    }
}
