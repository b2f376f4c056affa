/*
 * Stores and fetches avatar models under string keys in a key-value repository whose path is fixed
 * when the factory creates the use case. Models are written through AvatarEntityTranslator and
 * read back through AvatarModelTranslator, which needs the sprite map passed to Load. Load must
 * therefore run before GetModel or GetModelList, and Save forwards to the repository's own Save.
 */
using System.Collections.Generic;
using System.Linq;

using CAFU.Core.Domain.UseCase;
using CAFU.KeyValueStore.Domain.Repository;

using JalsaTia.Common.Avatar.Data.Entity;
using JalsaTia.Common.Avatar.Domain.Model;
using JalsaTia.Common.Avatar.Domain.Translator;

using UnityEngine;


namespace JalsaTia.Common.Avatar.Domain.Usecase
{
    public class AvatarStoreUseCase : IAvatarStoreUseCase
    {
        public class Factory : DefaultUseCaseFactory<AvatarStoreUseCase>
        {
            public override AvatarStoreUseCase Create()
            {
                // The parameterless Create is blocked because the repository cannot be built
                // without a save path.
                throw new System.InvalidOperationException("Please use Factory.Create(savePath)");
            }

            public AvatarStoreUseCase Create(string savePath)
            {
                // Stored on the factory before base.Create so that Initialize, which builds the
                // repository from it, can read it.
                this.savePath = savePath;
                return base.Create();
            }

            private string savePath;
            protected override void Initialize(AvatarStoreUseCase instance)
            {
                base.Initialize(instance);

                instance.Repository = new DefaultKeyValueRepository.Factory().Create(savePath);
                instance.EntityTranslator = new AvatarEntityTranslator();
            }
        }


        private IKeyValueRepository Repository { get; set; }
        private AvatarEntityTranslator EntityTranslator { get; set; }
        /// <summary>
        /// Unset until Load, which also supplies the sprite map it needs.
        /// </summary>
        private AvatarModelTranslator ModelTranslator { get; set; }


        public void Load(IDictionary<string, Sprite> map)
        {
            Repository.Load();
            ModelTranslator = new AvatarModelTranslator(map);
        }
        public void Save()
        {
            Repository.Save();
        }


        public void SetModel(string key, AvatarModel model)
        {
            var entity = EntityTranslator.Translate(model);
            Repository.SetEntity(key, entity);
        }
        public void SetModelList(string key, List<AvatarModel> list)
        {
            // Each model is translated on its own and the results are wrapped in one
            // AvatarEntityList, so a whole list lives under a single key.
            var entities = list.Select(model => EntityTranslator.Translate(model)).ToList();
            var entity =
                new AvatarEntityList
                {
                    List = entities,
                };
            Repository.SetEntity(key, entity);
        }


        public AvatarModel GetModel(string key)
        {
            var entity = Repository.GetEntity<AvatarEntity>(key);
            return ModelTranslator.Translate(entity);
        }
        public List<AvatarModel> GetModelList(string key)
        {
            var entityList = Repository.GetEntity<AvatarEntityList>(key);

            // A missing list entity and a null inner list both give an empty list, while a null
            // entry inside the list becomes a null model.
            return
                entityList?.List?.Select(it => ModelTranslator.Translate(it)).ToList() ??
                new System.Collections.Generic.List<AvatarModel>();
        }
    }
}
