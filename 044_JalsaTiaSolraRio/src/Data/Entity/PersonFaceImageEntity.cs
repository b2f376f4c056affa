/*
 * Holds three face sprites, one for each of the good, normal and bad expressions, for one person
 * type and gender pair, filled in through Unity serialization and exposed read-only.
 */
using CAFU.Generics.Data.Entity;
using JalsaTia.SolraRio.Domain.Enumerates;
using System;
using UnityEngine;

namespace JalsaTia.SolraRio.Data.Entity
{
    [Serializable]
    public class PersonFaceImageEntity : GenericEntity
    {
        [SerializeField]
        private PersonType personType;

        [SerializeField]
        private GenderType genderType;

        /// <summary>
        /// One entry carries all three expressions, so a lookup by person and gender gets every
        /// face at once.
        /// </summary>
        [SerializeField]
        private Sprite goodFaceImage;

        [SerializeField]
        private Sprite normalFaceImage;

        [SerializeField]
        private Sprite badFaceImage;

        public PersonType PersonType => this.personType;

        public GenderType GenderType => this.genderType;

        public Sprite GoodFaceImage => this.goodFaceImage;

        public Sprite NormalFaceImage => this.normalFaceImage;

        public Sprite BadFaceImage => this.badFaceImage;
    }
}
