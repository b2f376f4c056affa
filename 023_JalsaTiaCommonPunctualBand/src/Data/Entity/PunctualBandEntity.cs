/*
 * Holds four prefab references assigned in the Unity inspector through serialized private fields.
 * Each read-only property returns its field as it is, so a reference left unset in the asset
 * reaches callers unset.
 */
namespace JalsaTia.Common.PunctualBand.Data.Entity
{
    using CAFU.Generics.Data.Entity;
    using UnityEngine;

    public class PunctualBandEntity : ScriptableObjectGenericEntity, IPunctualBandEntity
    {
        [SerializeField]
        private GameObject bandStartPrefab;

        [SerializeField]
        private GameObject bandFinishPrefab;

        [SerializeField]
        private GameObject labelStartPrefab;

        [SerializeField]
        private GameObject labelFinishPrefab;

        public GameObject BandStartPrefab =>
            this.bandStartPrefab;

        public GameObject BandFinishPrefab =>
            this.bandFinishPrefab;

        public GameObject LabelStartPrefab =>
            this.labelStartPrefab;

        public GameObject LabelFinishPrefab =>
            this.labelFinishPrefab;
    }
}
