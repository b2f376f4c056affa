/*
 * Serializable food entry for meat: it adds an inspector-set meat name to the shared food fields,
 * and its category getter always returns Meat regardless of serialized data.
 */
using UnityEngine;
using CAFU.Generics.Data.Entity;
using JalsaTia.Life.Application.Enumerate;


namespace JalsaTia.Life.Data.Entity
{
    [System.Serializable]
    public class MeatEntity : FoodEntity
    {
        [SerializeField] MeatName name;

        public MeatName Name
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
                return FoodCategoryName.Meat;
            }
        }
    }
}
