/*
 * Looks up one card entity by index in the card list held by a generic repository and turns it
 * into a card model through a translator. The nested Factory wires both dependencies before the
 * use case is handed out, and GetLalapiCard relies on that having happened.
 */
using CAFU.Core.Domain.Translator;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using CAFU.Generics.Data.DataStore;
using CAFU.Generics.Data.Entity;
using CAFU.Generics.Domain.Repository;
using JalsaTia.Life.Data.Entity;
using JalsaTia.Life.Domain.Model;
using JalsaTia.Life.Domain.Repository;
using JalsaTia.Life.Domain.Translator;

namespace JalsaTia.Life.Domain.UseCase
{
    /// <summary>
    /// ラパイチカードのユースケースクラス。
    /// </summary>
    public class LalapiCardUseCase : ILalapiCardUseCase
    {
        /// <summary>
        /// ラパイチカード画像リポジトリ。
        /// </summary>
        /// <value>ラパイチカード画像リポジトリ。</value>
        private IGenericRepository<LalapiCardEntityList> LalapiCardImageEntityListRepository { get; set; }

        /// <summary>
        /// ラパイチカードモデルを変換するトランスレーター。
        /// </summary>
        /// <value>ラパイチカードモデルを変換するトランスレーター。</value>
        private ILalapiCardModelTranslator LalapiCardModelTranslator { get; set; }

        /// <summary>
        /// idで指定したラパイチカードモデルを取得します。
        /// </summary>
        /// <param name="index">インデックス。<remarks>全てのカードにユニークなインデックスを付加してください。</remarks>></param>
        /// <returns>ラパイチカードモデル。</returns>
        public ILalapiCardModel GetLalapiCard(int index)
        {
            // The whole card list is fetched from the repository on each call and the child is
            // picked by the given index, which is why every card needs its own index.
            var entity = LalapiCardImageEntityListRepository.GetEntity().GetChildEntity(index);
            return LalapiCardModelTranslator.Translate(entity);
        }

        private void Initialize()
        {
        }

        /// <summary>
        /// ラパイチカードのユースケースクラスのファクトリークラス。
        /// </summary>
        public class Factory : DefaultUseCaseFactory<LalapiCardUseCase>
        {
            protected override void Initialize(LalapiCardUseCase instance)
            {
                base.Initialize(instance);

                // The repository and translator are assigned after base.Initialize and before the
                // private Initialize, because GetLalapiCard dereferences both without a null
                // check.
                instance.LalapiCardImageEntityListRepository = new GenericRepository<LalapiCardEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
                instance.LalapiCardModelTranslator = new DefaultTranslatorFactory<LalapiCardModelTranslator>().Create();

                instance.Initialize();
            }
        }
    }
}
