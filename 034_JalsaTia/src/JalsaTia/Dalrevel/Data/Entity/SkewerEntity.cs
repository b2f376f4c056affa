/*
 * Serializable skewer record holding everything SkewerModelTranslator copies into a model: the
 * type, six sprites, two fry durations and a collider object. Each value sits in a private
 * serialized field so Unity saves it on the asset, with a read-write property over it.
 * SkewerPairEntity keys these records by SkewerType.
 */
using System;
using CAFU.Generics.Data.Entity;
using JalsaTia.Dalrevel.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.Dalrevel.Data.Entity
{
    [Serializable]
    public class SkewerEntity : GenericEntity, ISkewerEntity
    {
        [SerializeField]
        private SkewerType type;

        public SkewerType Type
        {
            get { return type; }
            set { type = value; }
        }

        [SerializeField]
        private Sprite rawImage;

        /// <summary>
        /// Also becomes the model's starting image, since the translator seeds the reactive Image
        /// with it.
        /// </summary>
        public Sprite RawImage
        {
            get { return rawImage; }
            set { rawImage = value; }
        }

        [SerializeField]
        private Sprite doughImage;

        public Sprite DoughImage
        {
            get { return doughImage; }
            set { doughImage = value; }
        }

        [SerializeField]
        private Sprite breadImage;

        public Sprite BreadImage
        {
            get { return breadImage; }
            set { breadImage = value; }
        }

        [SerializeField]
        private Sprite fry1Image;

        public Sprite Fry1Image
        {
            get { return fry1Image; }
            set { fry1Image = value; }
        }

        [SerializeField]
        private Sprite fry2Image;

        public Sprite Fry2Image
        {
            get { return fry2Image; }
            set { fry2Image = value; }
        }

        [SerializeField]
        private Sprite fry3Image;

        public Sprite Fry3Image
        {
            get { return fry3Image; }
            set { fry3Image = value; }
        }

        [SerializeField]
        private float fry1To2Time;

        public float Fry1To2Time
        {
            get { return fry1To2Time; }
            set { fry1To2Time = value; }
        }

        [SerializeField]
        private float fry2To3Time;

        /// <summary>
        /// Compared in seconds with the model's FryTimer, which grows by Time.deltaTime; the
        /// model's finish stream emits at or after this value while the status is Fry2.
        /// </summary>
        public float Fry2To3Time
        {
            get { return fry2To3Time; }
            set { fry2To3Time = value; }
        }

        [SerializeField]
        private GameObject collider;

        public GameObject Collider
        {
            get { return collider; }
            set { collider = value; }
        }
    }
}
