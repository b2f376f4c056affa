/*
 * Serializable food entry for fish: it adds an inspector-set fish name to the shared food fields,
 * and its category getter always returns Fish regardless of serialized data.
 */
using UnityEngine;
using CAFU.Generics.Data.Entity;
using JalsaTia.Life.Application.Enumerate;


namespace JalsaTia.Life.Data.Entity
{
    [System.Serializable]
    public class FishEntity : FoodEntity
    {
        [SerializeField] FishName name;

        public FishName Name
        {
            get
            {
                return name;
            }
        }

        public override FoodCategoryName FoodCategory
        {
            get
            {
                return FoodCategoryName.Fish;
            }
        }
    }
}
