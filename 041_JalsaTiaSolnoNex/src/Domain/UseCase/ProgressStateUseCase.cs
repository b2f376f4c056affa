/*
 * Tracks which family member is currently being served, separately for each of three scenes, plus
 * a package state, and looks up each member's guidance voice clip. Every per-scene method
 * dispatches on the scene name to one of three model values or one of three repositories, and any
 * other scene throws ArgumentOutOfRangeException. Progress moves forward by incrementing those
 * values, and subscribers follow the changes through the returned observables.
 */
using System;
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using CAFU.Generics.Data.DataStore;
using CAFU.Generics.Data.Entity;
using CAFU.Generics.Domain.Repository;
using JalsaTia.SolnoNex.Data.Entity;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Domain.Model;
using UniRx;
using UnityEngine;

namespace JalsaTia.SolnoNex.Domain.UseCase
{
    public class ProgressStateUseCase : ISingletonUseCase
    {
        public ProgressStateUseCase()
        {
        }

        private ProgressStateModel ProgressStateModel { get; set; }
        /// <summary>
        /// Each repository yields a list entity whose child entries are keyed by person and hold
        /// that person's voice clip for one scene.
        /// </summary>
        private IGenericRepository<FamilyGuidanceVoiceChoiceLorvoraEntityListEntity> FamilyGuidanceVoiceChoiceLorvoraEntityListRepository { get; set; }
        private IGenericRepository<FamilyGuidanceVoicePourLorvoraEntityListEntity> FamilyGuidanceVoicePourLorvoraEntityListRepository { get; set; }
        private IGenericRepository<FamilyGuidanceVoicePourMilkEntityListEntity> FamilyGuidanceVoicePourMilkEntityListRepository { get; set; }

        /// <summary>
        /// Advances the scene's person by adding 1 to the enum value; for example, a person with
        /// underlying value 0 becomes the member with value 1. C# enum arithmetic does not check
        /// that the result is a defined member, so callers decide when to stop.
        /// </summary>
        public void ProceedPersonType(SceneName sceneName)
        {
            switch (sceneName)
            {
                case SceneName.ChoiceLorvora:
                    ProgressStateModel.ChoiceLorvoraPerson.Value += 1;
                    break;
                case SceneName.PourLorvora:
                    ProgressStateModel.PourLorvoraPerson.Value += 1;
                    break;
                case SceneName.PourMilk:
                    ProgressStateModel.PourMilkPerson.Value += 1;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(sceneName), sceneName, null);
            }
        }

        public PersonType GetCurrentPersonType(SceneName sceneName)
        {
            switch (sceneName)
            {
                case SceneName.ChoiceLorvora:
                    return ProgressStateModel.ChoiceLorvoraPerson.Value;
                case SceneName.PourLorvora:
                    return ProgressStateModel.PourLorvoraPerson.Value;
                case SceneName.PourMilk:
                    return ProgressStateModel.PourMilkPerson.Value;
                default:
                    throw new ArgumentOutOfRangeException(nameof(sceneName), sceneName, null);
            }
        }

        /// <summary>
        /// Gives the stream of the same value that GetCurrentPersonType reads, so subscribers see
        /// the person change after each ProceedPersonType for that scene.
        /// </summary>
        public IObservable<PersonType> OnChangePersonAsObservable(SceneName sceneName)
        {
            switch (sceneName)
            {
                case SceneName.ChoiceLorvora:
                    return ProgressStateModel.ChoiceLorvoraPerson.AsObservable();
                case SceneName.PourLorvora:
                    return ProgressStateModel.PourLorvoraPerson.AsObservable();
                case SceneName.PourMilk:
                    return ProgressStateModel.PourMilkPerson.AsObservable();
                default:
                    throw new ArgumentOutOfRangeException(nameof(sceneName), sceneName, null);
            }
        }

        /// <summary>
        /// Reads the current person at call time, so calling it after ProceedPersonType returns the
        /// next person's clip for that scene.
        /// </summary>
        public AudioClip GetGuidanceAudioClip(SceneName sceneName)
        {
            switch (sceneName)
            {
                case SceneName.ChoiceLorvora:
                    return FamilyGuidanceVoiceChoiceLorvoraEntityListRepository.GetEntity().GetChildEntity(GetCurrentPersonType(sceneName)).Value;
                case SceneName.PourLorvora:
                    return FamilyGuidanceVoicePourLorvoraEntityListRepository.GetEntity().GetChildEntity(GetCurrentPersonType(sceneName)).Value;
                case SceneName.PourMilk:
                    return FamilyGuidanceVoicePourMilkEntityListRepository.GetEntity().GetChildEntity(GetCurrentPersonType(sceneName)).Value;
                default:
                    throw new ArgumentOutOfRangeException(nameof(sceneName), sceneName, null);
            }
        }

        /// <summary>
        /// Same enum increment as ProceedPersonType, moving the package state to the member with
        /// the next underlying value.
        /// </summary>
        public void ProceedLorvoraPackageState()
        {
            ProgressStateModel.LorvoraPackageState.Value += 1;
        }

        public IObservable<LorvoraPackageStatus> OnChangeLorvoraPackageState()
        {
            return ProgressStateModel.LorvoraPackageState.AsObservable();
        }

        public class Factory : DefaultUseCaseFactory<ProgressStateUseCase>
        {
            protected override void Initialize(ProgressStateUseCase instance)
            {
                base.Initialize(instance);
                // The model and all three repositories are created here, so an instance built
                // without this factory has null members and every method throws.
                instance.ProgressStateModel = new DefaultModelFactory<ProgressStateModel>().Create();
                instance.FamilyGuidanceVoiceChoiceLorvoraEntityListRepository = new GenericRepository<FamilyGuidanceVoiceChoiceLorvoraEntityListEntity, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
                instance.FamilyGuidanceVoicePourLorvoraEntityListRepository = new GenericRepository<FamilyGuidanceVoicePourLorvoraEntityListEntity, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
                instance.FamilyGuidanceVoicePourMilkEntityListRepository = new GenericRepository<FamilyGuidanceVoicePourMilkEntityListEntity, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
            }
        }
    }
}
