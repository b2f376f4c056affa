/*
 * Holds the head sprite for one person type and gender pair, filled in through Unity serialization
 * and exposed read-only.
 */
using CAFU.Generics.Data.Entity;
using JalsaTia.SolraRio.Domain.Enumerates;
using System;
using UnityEngine;

namespace JalsaTia.SolraRio.Data.Entity
{
    [Serializable]
    public class PersonHeadImageEntity : GenericEntity
    {
        /// <summary>
        /// The personType and genderType values act together as the key for headImage.
        /// </summary>
        [SerializeField]
        private PersonType personType;

        [SerializeField]
        private GenderType genderType;

        [SerializeField]
        private Sprite headImage;

        public PersonType PersonType => this.personType;

        public GenderType GenderType => this.genderType;

        public Sprite HeadImage => this.headImage;
    }
}
