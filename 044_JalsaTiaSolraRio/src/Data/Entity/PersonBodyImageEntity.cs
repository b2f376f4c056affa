/*
 * Holds the body sprite for one person type and gender pair, filled in through Unity serialization
 * and exposed read-only.
 */
using CAFU.Generics.Data.Entity;
using JalsaTia.SolraRio.Domain.Enumerates;
using System;
using UnityEngine;

namespace JalsaTia.SolraRio.Data.Entity
{
    [Serializable]
    public class PersonBodyImageEntity : GenericEntity
    {
        /// <summary>
        /// The personType and genderType values act together as the key for bodyImage.
        /// </summary>
        [SerializeField]
        private PersonType personType;

        [SerializeField]
        private GenderType genderType;

        [SerializeField]
        private Sprite bodyImage;

        public PersonType PersonType => this.personType;

        public GenderType GenderType => this.genderType;

        public Sprite BodyImage => this.bodyImage;
    }
}
