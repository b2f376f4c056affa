/*
 * Builds a tablet model for a slot of the tablet prescription by pairing the slot's tablet type
 * with its image entity. The factory wires in the prescription repository, the image repository
 * and the translator, which GetTabletModel then combines.
 */
using CAFU.Core.Domain.Translator;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using CAFU.Generics.Data.DataStore;
using CAFU.Generics.Data.Entity;
using CAFU.Generics.Domain.Repository;
using JalsaTia.SolraRio.Data.Entity;
using JalsaTia.SolraRio.Domain.Enumerates;
using JalsaTia.SolraRio.Domain.Model;
using JalsaTia.SolraRio.Domain.Repository;
using JalsaTia.SolraRio.Domain.Translator;

namespace JalsaTia.SolraRio.Domain.UseCase
{
    public class TabletPrescriptionUseCase : IUseCase
    {
        #region Factory

        public class Factory : DefaultUseCaseFactory<TabletPrescriptionUseCase>
        {
            protected override void Initialize(TabletPrescriptionUseCase instance)
            {
                base.Initialize(instance);
                instance.TabletPrescriptionRepository = new TabletPrescriptionRepository.Factory().Create();
                instance.TabletImageRepository = new GenericRepository<TabletImageEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
                instance.TabletTranslator = new DefaultTranslatorFactory<TabletTranslator>().Create();
            }
        }

        #endregion

        #region プロパティ

        private TabletPrescriptionRepository TabletPrescriptionRepository { get; set; }

        private TabletTranslator TabletTranslator { get; set; }

        private IGenericRepository<TabletImageEntityList> TabletImageRepository { get; set; }

        #endregion

        #region モデル生成

        /// <summary>
        /// Looks up the tablet type for index, then hands the translator that type together with a
        /// function that finds the matching image entity in the image list. The lookup runs only
        /// when the translator invokes that function, not when this method is called.
        /// </summary>
        public ITabletModel GetTabletModel(int index)
        {
            var tabletType = TabletPrescriptionRepository.GetTabletType(index);
            return TabletTranslator.Translate(tabletType, () => TabletImageRepository.GetEntity().GetChildEntity<TabletImageEntity, TabletType>(tabletType));
        }

        #endregion
    }
}
