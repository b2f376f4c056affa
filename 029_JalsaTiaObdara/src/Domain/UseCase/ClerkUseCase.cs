/*
 * Holds the clerk shown during play and supplies that clerk's timeline names, sprite and gender
 * check. The factory builds a repository of clerk-type/entity pairs and a translator, then selects
 * a random ClerkType. Both selection paths look up the type's entry in the repository list and
 * translate it into the model that all getters read. Unlike the random choice, the public
 * SetClerkModel lets callers replace the clerk by type later.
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
using UnityEngine;
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Data.Entity.ScriptableObject;
using JalsaTia.Obdara.Domain.Model;
using JalsaTia.Obdara.Domain.Translator;
using Enumerate = JalsaTia.Obdara.Application.Enumerate;

namespace JalsaTia.Obdara.Domain.UseCase
{
    public class ClerkUseCase : ISingletonUseCase
    {
        #region ISingletonUseCase implementation

        public class Factory : DefaultUseCaseFactory<ClerkUseCase>
        {
            #region AbstractUseCaseFactory implementation

            protected override void Initialize(ClerkUseCase instance)
            {
                base.Initialize(instance);

                instance.ClerkRepository = new GenericRepository<ClerkPairEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();

                instance.ClerkModelTranslator = new DefaultTranslatorFactory<ClerkModelTranslator>().Create();

                // Runs after the repository and translator are assigned, because the lookup uses
                // both. Without this call ClerkModel would stay null and every getter would throw.
                instance.SetRandomClerkModel();
            }

            #endregion
        }

        #endregion

        #region IGenericRepository implementation

        IGenericRepository<ClerkPairEntityList> ClerkRepository { get; set; }

        #endregion

        #region ITranslator implementation

        ClerkModelTranslator ClerkModelTranslator { get; set; }

        #endregion

        #region IClerkModel implementation

        IClerkModel ClerkModel { get; set; }

        #endregion

        #region Public method

        public Enumerate.TimelineName.Reception GetReceptionTimelineName()
        {
            return ClerkModel.ReceptionTimelineName;
        }

        public Enumerate.TimelineName.Menu GetMenuAskTimelineName()
        {
            return ClerkModel.MenuAskTimelineName;
        }

        public Enumerate.TimelineName.Menu GetMenuOkTimelineName()
        {
            return ClerkModel.MenuOkTimelineName;
        }

        public Enumerate.TimelineName.Finish GetFinishTimelineName()
        {
            return ClerkModel.FinishTimelineName;
        }

        public Sprite GetSprite()
        {
            // Returns whatever sprite the translator put into the current model. It changes
            // whenever SetClerkModel swaps the clerk.
            return ClerkModel.ClerkSprite;
        }

        /// <summary>
        /// Overrides the random pick. It performs the same repository lookup, so a ClerkType with
        /// no list entry throws here.
        /// </summary>
        public void SetClerkModel(ClerkType clerkType)
        {
            ClerkModel = GetClerkModelByClerkType(clerkType);
        }

        /// <summary>
        /// Only Man and ManPlayer count as male; any other ClerkType returns false.
        /// </summary>
        public bool IsMan()
        {
            return this.ClerkModel.ClerkType == ClerkType.Man || this.ClerkModel.ClerkType == ClerkType.ManPlayer;
        }

        #endregion

        #region Private method

        void SetRandomClerkModel()
        {
            // Builds the model first and then hands it to the private overload that takes a model,
            // not the public one that takes a ClerkType.
            SetClerkModel(GetClerkModelByClerkType(GetRandomClerkType()));
        }

        void SetClerkModel(IClerkModel avatarModel)
        {
            ClerkModel = avatarModel;
        }

        IClerkModel GetClerkModelByClerkType(Enumerate.ClerkType avatarType)
        {
            // First throws when no pair has this Key, so the list must cover every ClerkType that
            // can be requested or drawn at random.
            var Entity = ClerkRepository.GetEntity().List.First(x => x.Key == avatarType).Value;

            return ClerkModelTranslator.Translate(avatarType, Entity);
        }

        /// <summary>
        /// Draws from every declared ClerkType value, including Man and ManPlayer, via ExtraLinq's
        /// Random() over the cast enum values.
        /// </summary>
        static Enumerate.ClerkType GetRandomClerkType()
        {
            // 取り出した要素はあまり使われないとの情報だったので、とりあえずCastメソッドを使ってます。
            return ((IEnumerable)global::System.Enum.GetValues(typeof(Enumerate.ClerkType))).Cast<Enumerate.ClerkType>().Random();
        }

        #endregion
    }
}
