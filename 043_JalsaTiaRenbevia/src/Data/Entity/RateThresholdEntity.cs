/*
 * Three rate thresholds set in the inspector, each held to 0 to 1 there by Range. The attribute
 * limits only inspector editing, and no order among the three is enforced.
 */
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Renbevia.Data.Entity
{
    public class RateThresholdEntity : ScriptableObjectGenericEntity,IRateThresholdEntity
    {
        [SerializeField,Range(0,1)]
        private float normalRate;
        public float NormalRate => normalRate;
        
        [SerializeField,Range(0,1)]
        private float mediumRate;
        public float MediumRate => mediumRate;

        [SerializeField,Range(0,1)]
        private float highRate;
        public float HighRate => highRate;
    }
}
