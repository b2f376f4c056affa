/*
 * Hands out skewer models with a starting screen position for each skewer type. A fixed map from
 * type to position is built in the constructor; both methods get a model from the SkewerUseCase
 * that the factory creates, then set the mapped position on it. Create instances through Factory,
 * since only it sets SkewerUseCase and the methods need it.
 */
using System.Collections.Generic;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using Domain.Model;
using JalsaTia.Dalrevel.Application.Enumerate;
using UnityEngine;

namespace Domain.UseCase
{
    public class BreadCrumbsUseCase : IBreadCrumbsUseCase
    {
        public class Factory : DefaultUseCaseFactory<BreadCrumbsUseCase>
        {
            protected override void Initialize (BreadCrumbsUseCase instance)
            {
                base.Initialize (instance);
                
                instance.SkewerUseCase = new SkewerUseCase.Factory ().Create ();
            }
        }

        /// <summary>
        /// Eight types laid out in two columns, x 690 and 870, and four rows 300 apart, y 450 down
        /// to -450; Pork, for example, sits at (690, 150).
        /// </summary>
        private readonly Dictionary<SkewerType, Vector2> SkewerMap;
        
        public BreadCrumbsUseCase()
        {
            SkewerMap = new Dictionary<SkewerType, Vector2>()
            {
                {SkewerType.QuailsEgg, new Vector2(690f, 450f)},
                {SkewerType.Pork, new Vector2(690f, 150f)},
                {SkewerType.LotusRoot, new Vector2(690f, -150f)},
                {SkewerType.Banana, new Vector2(690f, -450f)},
                {SkewerType.Cookie, new Vector2(870f, 450f)},
                {SkewerType.Shrimp, new Vector2(870f, 150f)},
                {SkewerType.Sausage, new Vector2(870f, -150f)},
                {SkewerType.Fish, new Vector2(870f, -450f)}
            };
        }

        private SkewerUseCase SkewerUseCase { get; set; }
        
        public IEnumerable<ISkewerModel> GetFullRangeSkewerModelList()
        {
            var result = new List<ISkewerModel>();

            // Returns one model per map entry, in the dictionary's enumeration order.
            foreach (var data in SkewerMap)
            {
                var type = data.Key;
                var position = data.Value;
                var model = SkewerUseCase.GetSkewerModel(type);

                model.StartPosition = position;
                
                result.Add(model);
            }

            return result;
        }

        public ISkewerModel GetSkewerModel(SkewerType type)
        {
            // Throws KeyNotFoundException for a type not in the map, before any model is fetched.
            var position = SkewerMap[type];
            
            var model = SkewerUseCase.GetSkewerModel(type);

            model.StartPosition = position;
            
            return model;
        }
    }
}
