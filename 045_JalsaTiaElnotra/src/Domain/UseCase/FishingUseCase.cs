/*
 * Runs a fishing round in which the factory picks three target fish at random at creation. Pointer
 * presses on fish are then split into correct catches and wrong ones. A correct catch marks the
 * target as caught and pushes the catch and the fish's name-plate sprite into reactive properties,
 * which feed the net, name-plate and per-fish observables. A wrong fish goes to its own subject.
 * ShownNet relies on an earlier catch, since its observable filters by the fish last stored in
 * CaughtFishReactiveProperty. SetStartTime and GetPlayTime bracket the round for timing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Data.DataStore;
using CAFU.Generics.Data.Entity;
using CAFU.Generics.Domain.Repository;
using JalsaTia.Elnotra.Data.Entity;
using JalsaTia.Elnotra.Domain.Enumerates;
using JalsaTia.Elnotra.Domain.Model;
using JalsaTia.Elnotra.Domain.Translator;
using Jalsatia.Elnotra.UnityModule;
using UniRx;
using UnityEngine;

namespace JalsaTia.Elnotra.Domain.UseCase
{
    public class FishingUseCase : ISingletonUseCase
    {
        #region プロパティ
        
        /// <summary>
        /// Exclusion groups: picking any of these three fish excludes the other two, so at most one
        /// of them can be among the targets.
        /// </summary>
        private static readonly Dictionary<FishType, List<FishType>> EXCEPT_FISH_TYPES = new Dictionary<FishType, List<FishType>>
        {
            [FishType.Octpus] = new List<FishType>
            {
                FishType.Squid, FishType.SeaBream
            },
            [FishType.Squid] = new List<FishType>
            {
                FishType.Octpus, FishType.SeaBream
            },
            [FishType.SeaBream] = new List<FishType>
            {
                FishType.Octpus, FishType.Squid
            }
        };

        /// <summary>
        /// Compared with the caught count in CaughtAllTargetFishes; DeterminateTargetFishes creates
        /// exactly this many targets.
        /// </summary>
        private const int FISHING_TARGETS_COUNT = 3;

        /// <summary>
        /// Pairs the caught type with the position where it was pressed, so the net position and
        /// the per-type notifications come from one property value.
        /// </summary>
        private struct CaughtFish
        {
            public CaughtFish(FishType fishType, Vector3 position)
            {
                this.FishType = fishType;
                this.Position = position;
            }
            
            public FishType FishType { get; }
            
            public Vector3 Position { get; }
        }
        
        private IGenericRepository<FishImageEntityList> FishImageRepository { get; set; }

        private IGenericRepository<FishNamePlateImageEntityList> FishNamePlateImageRepository { get; set; }

        private TargetFishTranslator TargetFishTranslator { get; set; }

        private List<ITargetFishModel> TargetFishModelList { get; set; }

        /// <summary>
        /// Grows with every chosen target and its group, and SampleFishType samples only from types
        /// not listed here, which keeps the targets distinct.
        /// </summary>
        private List<FishType> ExceptFishTypeList { get; set; }

        private List<FishType> FishTypeList { get; set; }

        private ReactiveProperty<CaughtFish> CaughtFishReactiveProperty { get; set; }

        private ReactiveProperty<Sprite> ShowNamePlateReactiveProperty { get; set; }

        private Subject<FishType> CaughtIncorrectFishTypeSubject { get; set; }

        private Subject<Unit> ShownNetSubject { get; set; }

        private DateTime StartTime { get; set; }

        #endregion

        public void SetStartTime()
        {
            StartTime = DateTime.Now;
        }

        public void ShownNet()
        {
            ShownNetSubject.OnNext(Unit.Default);
        }

        public void OnPointerDownFish(FishType fishType, Vector3 fishPosition)
        {
            // Only current targets count as catches, and a target that is already caught can be
            // pressed again and re-marked.
            if (TargetFishModelList.Select(x => x.FishType).Contains(fishType))
            {
                TargetFishModelList.First(x => x.FishType == fishType).Caught = true;
                // Setting this property is what drives OnShowNetAsObservable and
                // OnCaughtCorrectFishAsObservable.
                CaughtFishReactiveProperty.Value = new CaughtFish(fishType, fishPosition);
                ShowNamePlateReactiveProperty.Value = FishNamePlateImageRepository.GetEntity().GetChildEntity(fishType).Value;
                return;
            }
            
            // A non-target fish is reported by its type, so only that fish's subscribers react.
            CaughtIncorrectFishTypeSubject.OnNext(fishType);
        }

        public bool CaughtAllTargetFishes()
        {
            // Counts caught flags rather than presses, so pressing the same target twice still
            // counts once.
            return TargetFishModelList.Count(x => x.Caught) == FISHING_TARGETS_COUNT;
        }

        public int GetPlayTime()
        {
            // Whole seconds since SetStartTime, truncated toward zero: 90.7 seconds elapsed gives
            // 90.
            return (int) (DateTime.Now - StartTime).TotalSeconds;
        }

        public List<ITargetFishModel> GetTargetFishModelList()
        {
            return TargetFishModelList;
        }

        /// <summary>
        /// SkipLatestValueOnSubscribe drops the property's current value at subscribe time, so only
        /// catches made afterwards reach subscribers.
        /// </summary>
        public IObservable<Unit> OnCaughtCorrectFishAsObservable(FishType fishType) =>
            CaughtFishReactiveProperty
                .SkipLatestValueOnSubscribe()
                .Where(x => x.FishType == fishType)
                .AsUnitObservable();

        public IObservable<Unit> OnCaughtIncorrectFishAsObservable(FishType fishType) =>
            CaughtIncorrectFishTypeSubject
                .Where(x => x == fishType)
                .AsUnitObservable();

        /// <summary>
        /// The filter reads the latest caught fish at the moment ShownNet fires, so after a catch
        /// only that fish's subscribers receive the signal.
        /// </summary>
        public IObservable<Unit> OnShownNetAsObservable(FishType fishType) =>
            ShownNetSubject
                .Where(_ => CaughtFishReactiveProperty.Value.FishType == fishType)
                .AsObservable();
        
        /// <summary>
        /// Positions equal to Vector3.zero are dropped, and this includes a real press made at the
        /// origin.
        /// </summary>
        public IObservable<Vector3> OnShowNetAsObservable() =>
            CaughtFishReactiveProperty
                .SkipLatestValueOnSubscribe()
                .Select(x => x.Position)
                .Where(x => x != default(Vector3))
                .AsObservable();

        /// <summary>
        /// ObserveEveryValueChanged polls Value and emits the current sprite, then emits again
        /// whenever the sprite differs from the last one seen.
        /// </summary>
        public IObservable<Sprite> OnShowNamePlateAsObservable() =>
            ShowNamePlateReactiveProperty
                .ObserveEveryValueChanged(x => x.Value)
                .AsObservable();

        private void DeterminateTargetFishes()
        {
            // どれを釣らせるかは先に決まるので、ランダムに釣る順にIndexを指定
            DeterminateTargetFish(TargetFishIndex.First);
            DeterminateTargetFish(TargetFishIndex.Second);
            DeterminateTargetFish(TargetFishIndex.Third);
        }

        /// <summary>
        /// あらかじめ釣らせる魚を指定された順番に指定
        /// </summary>
        /// <param name="targetFishIndex">釣らせる魚のIndex</param>
        private void DeterminateTargetFish(TargetFishIndex targetFishIndex)
        {
            // Sampling uses the exclusions left by earlier targets, so the order of the three
            // calls decides which fish are still possible.
            var targetFishModel = GetTargetFishModel(targetFishIndex, SampleFishType());
            AddExceptFishType(targetFishModel.FishType);
            TargetFishModelList.Add(targetFishModel);
        }

        private void AddExceptFishType(FishType fishType)
        {
            ExceptFishTypeList.Add(fishType);

            // Fish outside any group exclude only themselves.
            if (EXCEPT_FISH_TYPES.ContainsKey(fishType))
            {
                ExceptFishTypeList.AddRange(EXCEPT_FISH_TYPES[fishType]);
            }
        }

        private FishType SampleFishType()
        {
            return FishTypeList.Except(ExceptFishTypeList).ToList().GetRandom();
        }

        private ITargetFishModel GetTargetFishModel(TargetFishIndex targetFishIndex, FishType fishType)
        {
            // Looks up the fish image entry and the name-plate entry for the type and passes both,
            // with the index, to the translator.
            return TargetFishTranslator.Translate(
                targetFishIndex,
                fishType,
                FishImageRepository.GetEntity().GetChildEntity(fishType),
                FishNamePlateImageRepository.GetEntity().GetChildEntity(fishType));
        }

        #region Factory

        public class Factory : DefaultUseCaseFactory<FishingUseCase>
        {
            protected override void Initialize(FishingUseCase instance)
            {
                base.Initialize(instance);
                instance.FishImageRepository = new GenericRepository<FishImageEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
                instance.FishNamePlateImageRepository = new GenericRepository<FishNamePlateImageEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
                instance.TargetFishTranslator = new TargetFishTranslator();
                instance.TargetFishModelList = new List<ITargetFishModel>();
                instance.ExceptFishTypeList = new List<FishType>();
                // Every enum member is a candidate before exclusions apply.
                instance.FishTypeList = Enum.GetValues(typeof(FishType)).Cast<FishType>().ToList();
                instance.CaughtFishReactiveProperty = new ReactiveProperty<CaughtFish>();
                instance.ShowNamePlateReactiveProperty = new ReactiveProperty<Sprite>();
                instance.CaughtIncorrectFishTypeSubject = new Subject<FishType>();
                instance.ShownNetSubject = new Subject<Unit>();
                // Must come last, because sampling needs the repositories, translator and lists
                // assigned above.
                instance.DeterminateTargetFishes();
            }
        }

        #endregion
    }
}
