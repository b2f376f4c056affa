/*
 * Picks one avatar at random when the factory builds this use case, then serves the timeline names
 * stored for that avatar. The factory wires up a repository of avatar-type/entity pairs and a
 * translator. It then draws a random AvatarType, finds its entry in the repository list and
 * translates it into the model that every public getter reads. Nothing here changes the model
 * after construction.
 */
using System.Collections;
using System.Linq;
using CAFU.Core.Domain.Translator;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using CAFU.Generics.Data.DataStore;
using CAFU.Generics.Domain.Repository;
using ExtraLinq;
using UniRx;
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Data.Entity.ScriptableObject;
using JalsaTia.Obdara.Domain.Model;
using JalsaTia.Obdara.Domain.Translator;
using Enumerate = JalsaTia.Obdara.Application.Enumerate;

namespace JalsaTia.Obdara.Domain.UseCase
{
    public class AvatarUseCase : ISingletonUseCase
    {
        #region ISingletonUseCase implementation

        public class Factory : DefaultUseCaseFactory<AvatarUseCase>
        {
            #region AbstractUseCaseFactory implementation

            protected override void Initialize(AvatarUseCase instance)
            {
                base.Initialize(instance);

                instance.AvatarRepository = new GenericRepository<AvatarPairEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();

                instance.AvatarModelTranslator = new DefaultTranslatorFactory<AvatarModelTranslator>().Create();

                // Must come after the two assignments above, because the lookup reads both the
                // repository and the translator. This is the only call path that sets AvatarModel.
                instance.SetRandomAvatarModel();
            }

            #endregion
        }

        #endregion

        #region IGenericRepository implementation

        IGenericRepository<AvatarPairEntityList> AvatarRepository { get; set; }

        #endregion

        #region ITranslator implementation

        AvatarModelTranslator AvatarModelTranslator { get; set; }

        #endregion

        #region IAvatarModel implementation

        /// <summary>
        /// Stays null until the factory's Initialize reaches SetRandomAvatarModel; each public
        /// getter dereferences it.
        /// </summary>
        IAvatarModel AvatarModel { get; set; }

        #endregion

        #region Public method

        public Enumerate.TimelineName.Reception GetReceptionTimelineName()
        {
            return AvatarModel.ReceptionTimelineName;
        }

        public Enumerate.TimelineName.Menu GetMenuTimelineName()
        {
            return AvatarModel.MenuTimelineName;
        }

        public Enumerate.TimelineName.Finish GetFinishTimelineName(bool isSelectedSpecialBento)
        {
            // For example, passing true returns FinishSpecialBentoTimelineName and passing false
            // returns FinishTimelineName.
            return isSelectedSpecialBento ? AvatarModel.FinishSpecialBentoTimelineName : AvatarModel.FinishTimelineName;
        }

        #endregion

        #region Private method

        void SetRandomAvatarModel()
        {
            SetAvatarModel(GetAvatarModelByAvatarType(GetRandomAvatarType()));
        }

        void SetAvatarModel(IAvatarModel avatarModel)
        {
            AvatarModel = avatarModel;
        }
        IAvatarModel GetAvatarModelByAvatarType(Enumerate.AvatarType avatarType)
        {
            // First throws if no pair's Key matches. Because the random pick can return any
            // declared AvatarType, every enum value needs an entry in the list.
            var Entity = AvatarRepository.GetEntity().List.First(x => x.Key == avatarType).Value;

            return AvatarModelTranslator.Translate(avatarType, Entity);
        }

        /// <summary>
        /// Enum.GetValues returns a non-generic Array, so it is cast to IEnumerable and then to a
        /// typed sequence before ExtraLinq's Random() draws one value.
        /// </summary>
        static Enumerate.AvatarType GetRandomAvatarType()
        {
            // 取り出した要素はあまり使われないとの情報だったので、とりあえずCastメソッドを使ってます。
            return ((IEnumerable)global::System.Enum.GetValues(typeof(Enumerate.AvatarType))).Cast<Enumerate.AvatarType>().Random();
        }

        #endregion
    }
}
