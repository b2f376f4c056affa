/*
 * Builds the item model list from an entity list by taking six item categories in a fixed order
 * and turning each sprite of a category into an item model. Every category is handled the same
 * way: its child entity is looked up by type, its sprites are walked in order, and each sprite
 * gets a running index that starts at 0 within that category. The six lists are then passed to the
 * model list's constructor in a single call.
 */
using System.Collections.Generic;
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.Translator;
using CAFU.Generics.Data.Entity;
using JalsaTia.Galrodex.Data.Entity;
using JalsaTia.Galrodex.Domain.Model;

namespace JalsaTia.Galrodex.Domain.Translator
{
    public class ZiplocItemListTranslator : IModelTranslator<ZiplocItemTypeEntityList, IZiplocItemModelList>
    {
        public IZiplocItemModelList Translate(ZiplocItemTypeEntityList ziplocItemTypeEntityList)
        {
            // Shared index counter, reset to 0 before each category so indices restart per list.
            // For example, three snack sprites get 0, 1 and 2 no matter how many fruit-vegetable
            // sprites came before them.
            var i = 0;

            IList<IZiplocItemModel> fruitVegetableList = new List<IZiplocItemModel>();
            foreach (var v in ziplocItemTypeEntityList.GetChildEntity(Enumerates.ZiplocItemType.FruitVegetable).Value.ZiplocItemEntity.Sprites)
            {
                fruitVegetableList.Add(new ZiplocItemModel(i++, v));
            }
            
            i = 0;
            IList<IZiplocItemModel> snackList = new List<IZiplocItemModel>();
            foreach (var v in ziplocItemTypeEntityList.GetChildEntity(Enumerates.ZiplocItemType.Snack).Value.ZiplocItemEntity.Sprites)
            {
                snackList.Add(new ZiplocItemModel(i++, v));
            }
            
            i = 0;
            IList<IZiplocItemModel> stationaryList = new List<IZiplocItemModel>();
            foreach (var v in ziplocItemTypeEntityList.GetChildEntity(Enumerates.ZiplocItemType.Stationary).Value.ZiplocItemEntity.Sprites)
            {
                stationaryList.Add(new ZiplocItemModel(i++, v));
            }
            
            i = 0;
            IList<IZiplocItemModel> meatFishList = new List<IZiplocItemModel>();
            foreach (var v in ziplocItemTypeEntityList.GetChildEntity(Enumerates.ZiplocItemType.MeatFish).Value.ZiplocItemEntity.Sprites)
            {
                meatFishList.Add(new ZiplocItemModel(i++, v));
            }
            
            i = 0;
            IList<IZiplocItemModel> toy01List = new List<IZiplocItemModel>();
            foreach (var v in ziplocItemTypeEntityList.GetChildEntity(Enumerates.ZiplocItemType.Toy01).Value.ZiplocItemEntity.Sprites)
            {
                toy01List.Add(new ZiplocItemModel(i++, v));
            }
            
            i = 0;
            IList<IZiplocItemModel> toy02List = new List<IZiplocItemModel>();
            foreach (var v in ziplocItemTypeEntityList.GetChildEntity(Enumerates.ZiplocItemType.Toy02).Value.ZiplocItemEntity.Sprites)
            {
                toy02List.Add(new ZiplocItemModel(i++, v));
            }

            // The argument order must match the constructor's parameter order. All six arguments
            // have the same list type, so a swap would not be caught by the compiler.
            return new ZiplocItemModelList(fruitVegetableList, snackList, stationaryList, meatFishList, toy01List, toy02List);
        }
    }
}
