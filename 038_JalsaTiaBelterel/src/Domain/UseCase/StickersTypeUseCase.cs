/*
 * Looks up the sticker type for a sticker name from a list of key/value pair entities held in a
 * generic repository. GetStickersType reads the whole list on each call and returns the
 * StickersType from the value of the first pair whose Key equals the name. The repository is set
 * only through Factory.
 */
using System.Linq;
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Domain.Repository;
using CAFU.Generics.Data.DataStore;
using JalsaTia.Belterel.Application.Enumerate;
using static JalsaTia.Belterel.Application.Enumerate.Cosmetics;
using JalsaTia.Belterel.Data.Entity;

namespace JalsaTia.Belterel.Domain.UseCase
{
    public class StickersTypeUseCase : IStickersTypeUseCase
    {
        /*****************************
         * プロパティ
         *****************************/

        #region プロパティ

        private IGenericRepository<StickersTypePairEntityList> StickersTypePairEntityList { get; set; }

        #endregion
        /*****************************
         * 公開メソッド
         *****************************/

        #region 公開メソッド

        public StickersType GetStickersType(StickersName stickersName)
        {
            // First scans in list order and stops at the first match, so for duplicate keys the
            // earliest pair wins. A name with no matching pair makes First throw
            // InvalidOperationException rather than return a default.
            var stickersTypePairEntity = StickersTypePairEntityList.GetEntity().List.First((StickersTypePairEntity pairEntity) =>
            {
                return pairEntity.Key == stickersName;
            });
            return stickersTypePairEntity.Value.StickersType;
        }

        #endregion
        /*****************************
         * 非公開メソッド
         *****************************/

        #region 非公開メソッド

        private void Initialize()
        {
        }

        #endregion
        /*****************************
         * 公開クラス
         *****************************/

        #region 公開クラス

        public class Factory : DefaultUseCaseFactory<StickersTypeUseCase>
        {
            protected override void Initialize(StickersTypeUseCase instance)
            {
                base.Initialize(instance);
                instance.StickersTypePairEntityList = (new GenericRepository<StickersTypePairEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory()).Create();
                instance.Initialize();
            }
        }

        #endregion
    }
}
