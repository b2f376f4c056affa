/*
 * Builds an udon model for a named udon by mapping the name to a temperature type and a size. It
 * then gives the translator three lookups: the image entry for the name, plus the type and size
 * entries from their repositories. The name tables are filled in the constructor, but the
 * repositories are set by the factory, so GetUdonModel works only on instances created through the
 * factory.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Domain.Translator;
using CAFU.Core.Utility;
using CAFU.Core.Data.Entity;
using CAFU.Core.Domain.Repository;
using CAFU.Generics;
using CAFU.Generics.Domain.Repository;
using CAFU.Generics.Data;
using CAFU.Generics.Data.Entity;
using CAFU.Generics.Data.DataStore;
using System.Collections.Generic;
using JalsaTia.PribeTia.Application.Enumerate;
using JalsaTia.PribeTia.Domain.Model;
using JalsaTia.PribeTia.Data;
using JalsaTia.PribeTia.Data.Entity.Udon;
using JalsaTia.PribeTia.Domain.Translator;

namespace JalsaTia.PribeTia.Domain.UseCase
{
    public class UdonUseCase : IUseCase
    {
        #region  Default Factory
        public class Factory : DefaultUseCaseFactory<UdonUseCase>
        {
            protected override void Initialize (UdonUseCase instance)
            {
                base.Initialize (instance);
                instance.UdonTranslator = new DefaultTranslatorFactory<UdonTranslator>().Create();
                instance.UdonImageRepository = new GenericRepository<UdonImageEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
                instance.UdonTypeRepository = new GenericRepository<UdonTypeEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
                instance.UdonSizeRepository = new GenericRepository<UdonSizeEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
            }
        }
        #endregion

        public UdonUseCase()
        {
            // Each name fixes both properties: ColdLarge is Cold and Large, and Kamaage is Hot
            // with its own Kamaage size rather than Normal or Large.
            DIC_UDON_TYPE = new Dictionary<UdonName, UdonType>
            {
                {UdonName.HotNormal, UdonType.Hot},
                {UdonName.HotLarge, UdonType.Hot},
                {UdonName.ColdNormal, UdonType.Cold},
                {UdonName.ColdLarge, UdonType.Cold},
                {UdonName.Kamaage, UdonType.Hot}
            };
            DIC_UDON_SIZE = new Dictionary<UdonName, UdonSize>
            {
                {UdonName.HotNormal, UdonSize.Normal},
                {UdonName.HotLarge, UdonSize.Large},
                {UdonName.ColdNormal, UdonSize.Normal},
                {UdonName.ColdLarge, UdonSize.Large},
                {UdonName.Kamaage, UdonSize.Kamaage}
            };
        }

        private UdonTranslator UdonTranslator { get; set; }
        private IGenericRepository<UdonImageEntityList> UdonImageRepository { get; set; }
        private IGenericRepository<UdonTypeEntityList> UdonTypeRepository { get; set; }
        private IGenericRepository<UdonSizeEntityList> UdonSizeRepository { get; set; }

        private readonly Dictionary<UdonName, UdonType> DIC_UDON_TYPE;
        private readonly Dictionary<UdonName, UdonSize> DIC_UDON_SIZE;

        public IUdonModel GetUdonModel(UdonName name)
        {
            // Names missing from either table fall back to Hot and Normal instead of throwing.
            UdonType type = DIC_UDON_TYPE.ContainsKey(name) ? DIC_UDON_TYPE[name] : UdonType.Hot;
            UdonSize size = DIC_UDON_SIZE.ContainsKey(name) ? DIC_UDON_SIZE[name] : UdonSize.Normal;

            // The entity reads are passed as delegates, so the repositories are queried only when
            // the translator invokes them. Each delegate captures the name, type and size resolved
            // above.
            return UdonTranslator.Translate(
                () => {return UdonImageRepository.GetEntity().GetChildEntity(name);},
                () => {return UdonTypeRepository.GetEntity().GetChildEntity(type);},
                () => {return UdonSizeRepository.GetEntity().GetChildEntity(size);}
            );
        }
    }
}
