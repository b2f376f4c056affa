/*
 * Abstract base for serializable food entries, holding an inspector-set season, three sprites
 * (image, set image, plate image) and an audio clip behind read-only getters. Each subclass adds
 * its own typed name field and fixes the category.
 */
using UnityEngine;
using CAFU.Generics.Data.Entity;
using JalsaTia.Life.Application.Enumerate;


namespace JalsaTia.Life.Data.Entity
{
    [System.Serializable]
    public abstract class FoodEntity : IFoodEntity
    {
        [SerializeField] SeasonName season;
        [SerializeField] Sprite image;
        [SerializeField] Sprite setImage;
        [SerializeField] Sprite plateImage;
        [SerializeField] AudioClip audio;

        public SeasonName Season
        {
            get
            {
                return season;
            }
        }

        public Sprite Image
        {
            get
            {
                return image;
            }
        }

        public Sprite SetImage
        {
            get
            {
                return setImage;
            }
        }

        public Sprite PlateImage
        {
            get
            {
                return plateImage;
            }
        }

        public AudioClip Audio
        {
            get
            {
                return audio;
            }
        }

        /// <summary>
        /// Every shown subclass returns a constant here, so an entry's category follows its
        /// concrete class rather than any serialized field.
        /// </summary>
        public abstract FoodCategoryName FoodCategory { get; }
    }
}
