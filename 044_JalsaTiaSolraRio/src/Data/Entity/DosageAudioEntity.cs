/*
 * Links a dosage form type and a dosage type to one audio clip; the values come from Unity
 * serialization and are exposed read-only.
 */
using CAFU.Generics.Data.Entity;
using JalsaTia.SolraRio.Domain.Enumerates;
using System;
using UnityEngine;

namespace JalsaTia.SolraRio.Data.Entity
{
    [Serializable]
    public class DosageAudioEntity : GenericEntity
    {
        /// <summary>
        /// Private but serialized, so it can be set in the Inspector while code can only read it.
        /// </summary>
        [SerializeField]
        private DosageFormType dosageFormType;

        [SerializeField]
        private DosageType dosageType;

        [SerializeField]
        private AudioClip audioClip;

        public DosageFormType DosageFormType => this.dosageFormType;

        public DosageType DosageType => this.dosageType;

        public AudioClip AudioClip => this.audioClip;
    }
}
