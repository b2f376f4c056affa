/*
 * Builds a BagModel from a bag entity by copying Type, Image and Style. It also looks up the
 * prefab paired with the entity's Style in the bag style list, which is loaded through the generic
 * repository.
 */
using CAFU.Core.Domain.Translator;
using CAFU.Generics.Data.Entity;
using JalsaTia.Evreto.Application.Enumerate;
using JalsaTia.Evreto.Data.Entity;
using JalsaTia.Evreto.Domain.Model;
using System.Linq;
using UnityEngine;

namespace JalsaTia.Evreto.Domain.Translator
{
    public class BagModelTranslator : IModelTranslator<IBagEntity, IBagModel>
    {
        //===================================================
        // Translate
        //---------------------------------------------------
        public IBagModel Translate(IBagEntity entity)
        {
            return new BagModel()
            {
                Type = entity.Type,
                Image = entity.Image,
                Style = entity.Style,
                Prefab = GetBagPrefab ( entity.Style )
            };
        }

        private GameObject GetBagPrefab(BagStyle style)
        {
            // Creates a repository and reads the whole style list on every call, then takes the
            // Value of the first pair whose Key equals the style. First throws
            // InvalidOperationException when no pair matches.
            return new CAFU.Generics.Domain.Repository.GenericRepository<BagStyleListEntity, CAFU.Generics.Data.DataStore.GenericEntityContainerDataStore.DefaultResolver>.Factory()
                                                               .Create().GetEntity().List.Where ( bagPair => bagPair.Key == style ).Select(bagPair => bagPair.Value).First();
        }
    }
}
