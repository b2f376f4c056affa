/*
 * Serializable digit record for the digit list: a number and a serif sprite kept in private
 * serialized fields so Unity saves them, exposed as read-write properties. DigitUseCase finds
 * entries by this Number.
 */
using System;
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Dalrevel.Data.Entity
{
    [Serializable]
    public class DigitEntity : GenericEntity, IDigitEntity
    {
        [SerializeField]
        private int number;

        public int Number
        {
            get { return number; }
            set { number = value; }
        }

        [SerializeField]
        private Sprite serifImage;

        public Sprite SerifImage
        {
            get { return serifImage; }
            set { serifImage = value; }
        }
    }
}
