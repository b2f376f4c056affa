/*
 * Loads the list of avatar parts from a generic repository and turns it into a pool of parts
 * models, which presenters read through PartsPool. The factory wires the repository, and Load must
 * run before PartsPool is read, because it is null until then.
 */
using System.Collections.Generic;
using System.Linq;

using CAFU.Core.Utility;
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Domain.Repository;
using CAFU.Generics.Data.DataStore;

using JalsaTia.Common.Avatar.Data.Entity;
using JalsaTia.Common.Avatar.Domain.Model;
using JalsaTia.Common.Avatar.Domain.Translator;


namespace JalsaTia.Common.Avatar.Domain.Usecase
{
    public class AvatarPartsUseCase : IAvatarPartsUseCase
    {
        public class Factory : DefaultUseCaseFactory<AvatarPartsUseCase>
        {
            protected override void Initialize(AvatarPartsUseCase instance)
            {
                base.Initialize(instance);

                instance.GenericRepository = new GenericRepository<AvatarPartsListEntity, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
            }
        }


        private IGenericRepository<AvatarPartsListEntity> GenericRepository { get; set; }


        public AvatarPartsPoolModel PartsPool { get; private set; }

        
        public void Load()
        {
            var entity = GenericRepository.GetEntity();
            // The translator is built on each load from the sprite map of the entity just read, so
            // sprite lookups match that list.
            var translator = new AvatarPartsModelTranslator(entity.GetSpriteMap());
            var list = entity.List.Select(it => translator.Translate(it)).ToList();
            PartsPool = new AvatarPartsPoolModel(list);
        }
    }
}
