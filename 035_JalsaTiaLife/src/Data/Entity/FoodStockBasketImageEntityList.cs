/*
 * Links food category names to basket artwork: the list holds pairs keyed by category, and each
 * pair's value carries a front and a back sprite. Both sprites are set in the inspector and
 * returned unchanged through read-only getters.
 */
using UnityEngine;
using CAFU.Generics.Data.Entity;


namespace JalsaTia.Life.Data.Entity
{
    public class FoodStockBasketImageEntityList : ScriptableObjectGenericPairEntityList<FoodStockBasketImagePairEntity>
    {
    }

    [System.Serializable]
    public class FoodStockBasketImagePairEntity : GenericPairEntity<Application.Enumerate.FoodCategoryName, FoodStockBasketImageEntity>
    {
    }

    [System.Serializable]
    public class FoodStockBasketImageEntity : GenericEntity
    {
        [SerializeField] Sprite frontImage;
        [SerializeField] Sprite backImage;

        public Sprite FrontImage
        {
            get
            {
                return frontImage;
            }
        }

        public Sprite BackImage
        {
            get
            {
                return backImage;
            }
        }
    }
}
