/*
 * Holds the sushi game's runtime state and turns player actions into changes on it: which sushi
 * are being prepared, the topping sushi offered, the three make slots, delivered sushi, the score
 * and the pager buttons. Instances must come from the nested Factory, which wires every
 * repository, translator, model and reactive holder; other code reaches these only through the
 * public methods. Most methods fetch an entity from a repository, translate it into a model and
 * add it to or replace it in SushiModel or PrepareModel. Views observe the results through the
 * IObservable methods near the end of the class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using CAFU.Generics.Domain.Repository;
using JalsaTia.Elnotra.Domain.Enumerates;
using JalsaTia.Elnotra.Domain.Model;
using JalsaTia.Elnotra.Domain.Repository;
using JalsaTia.Elnotra.Domain.Translator;
using Jalsatia.Elnotra.UnityModule;
using UniRx;
using UnityEngine;

namespace JalsaTia.Elnotra.Domain.UseCase
{
    public class SushiUseCase : IUseCase
    {
        public class Factory : DefaultUseCaseFactory<SushiUseCase>
        {
            /// <summary>
            /// Creates the repositories and translators before the reactive state, because the
            /// initial score model is built by translating the score entity for 0. The Prev pager
            /// button starts disabled and Next starts enabled.
            /// </summary>
            protected override void Initialize(SushiUseCase instance)
            {
                base.Initialize(instance);

                instance.SushiStateRepository = new SushiStateRepository.Factory().Create();
                instance.ScoreRepository = new ScoreRepository.Factory().Create();
                instance.SushiNameRepository = new SushiNameRepository.Factory().Create();

                instance.SushiStateTranslator = new SushiStateTranslator();
                instance.ScoreTranslator = new ScoreTranslator();
                instance.sushiNameTranslator = new SushiNameTranslator();

                instance.FishNamePlateImageRepository = new GenericRepository<Data.Entity.FishNamePlateImageEntityList>.Factory().Create();
                instance.PrepareModel = new PrepareModel();
                instance.SushiModel = new SushiModel();
                instance.ScoreModelReactiveProperty = new ReactiveProperty<IScoreModel>(instance.ScoreTranslator.Translate(instance.ScoreRepository.GetScoreEntity(0)));
                instance.DroppedToppingSushiReactiveProperty = new ReactiveProperty<ISushiModel>();
                instance.DropMakeSushiReactiveCollection = new ReactiveCollection<int>();
                instance.DropDeliverSushiReactiveProperty = new BoolReactiveProperty(false);
                instance.PutOnDeliverSushiIntReactiveProperty = new IntReactiveProperty(0);
                instance.TappedPagerNextButtonSubjectDictionary = new Dictionary<PagerType, Subject<Unit>>
                {
                    {PagerType.Prev, new Subject<Unit>()},
                    {PagerType.Next, new Subject<Unit>()}
                };
                instance.PagerButtonReactivePropertyDictionary = new Dictionary<PagerType, BoolReactiveProperty>
                {
                    {PagerType.Prev, new BoolReactiveProperty(false)},
                    {PagerType.Next, new BoolReactiveProperty(true)}
                };
            }
        }

        /// <summary>
        /// Maps each fish to the sushi of the same name. Every lookup below uses the indexer, so a
        /// FishType missing from this table throws KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<FishType, SushiType> SUSHI_TYPE = new Dictionary<FishType, SushiType>
        {
            {FishType.ArkShell, SushiType.ArkShell},
            {FishType.Mackerel, SushiType.Mackerel},
            {FishType.Octpus, SushiType.Octpus},
            {FishType.Salmon, SushiType.Salmon},
            {FishType.SalmonRoe, SushiType.SalmonRoe},
            {FishType.Sardines, SushiType.Sardines},
            {FishType.Scallop, SushiType.Scallop},
            {FishType.SeaBream, SushiType.SeaBream},
            {FishType.SeaEel, SushiType.SeaEel},
            {FishType.Shrimp, SushiType.Shrimp},
            {FishType.Squid, SushiType.Squid},
            {FishType.SurfClam, SushiType.SurfClam},
            {FishType.Tuna, SushiType.Tuna},
            {FishType.Yellowtail, SushiType.Yellowtail}
        };

        /// <summary>
        /// Milliseconds, because they feed TimeSpan.FromMilliseconds: each dummy delivery waits a
        /// random 10 to 20 seconds.
        /// </summary>
        private const float DURATION_MIN_SHOW_DUMMY_SUSHI = 10000.0f;
        private const float DURATION_MAX_SHOW_DUMMY_SUSHI = 20000.0f;
        /// <summary>
        /// Upper bound enforced by IncrementScore.
        /// </summary>
        private const int MAXIMUM_SCORE = 50;

        private SushiStateRepository SushiStateRepository { get; set; }
        private ScoreRepository ScoreRepository { get; set; }
        private SushiNameRepository SushiNameRepository { get; set; }

        private SushiStateTranslator SushiStateTranslator { get; set; }
        private ScoreTranslator ScoreTranslator { get; set; }
        private SushiNameTranslator sushiNameTranslator { get; set; }

        private IGenericRepository<Data.Entity.FishNamePlateImageEntityList> FishNamePlateImageRepository { get; set; }
        private PrepareModel PrepareModel { get; set; }
        private SushiModel SushiModel { get; set; }
        private ReactiveProperty<IScoreModel> ScoreModelReactiveProperty { get; set; }
        private ReactiveProperty<ISushiModel> DroppedToppingSushiReactiveProperty { get; set; }
        private ReactiveCollection<int> DropMakeSushiReactiveCollection { get; set; }
        private BoolReactiveProperty DropDeliverSushiReactiveProperty { get; set; }
        private IntReactiveProperty PutOnDeliverSushiIntReactiveProperty { get; set; }
        private Dictionary<PagerType, Subject<Unit>> TappedPagerNextButtonSubjectDictionary { get; set; }
        private Dictionary<PagerType, BoolReactiveProperty> PagerButtonReactivePropertyDictionary { get; set; }

        public void ProceedSushiState(int index)
        {
            // Advances the sushi at this list position to the next SushiState enum value by adding
            // one to it. An index outside the list throws ArgumentOutOfRangeException.
            PrepareModel.PrepareSushiModelList[index].CurrentSushiState.Value += 1;
        }

        public void PreparedSushi()
        {
            PrepareModel.PreparedSushi();
        }

        public SushiState GetCurrentSushiState(int index)
        {
            return PrepareModel.PrepareSushiModelList[index].CurrentSushiState.Value;
        }

        public List<IPrepareSushiModel> GetPrepareSushiModelList()
        {
            return PrepareModel.PrepareSushiModelList;
        }

        public List<ISushiModel> GetToppingSushiModelList()
        {
            return SushiModel.ToppingSushiModelList;
        }

        public List<IMakeSushiModel> GetMakeSushiModelList()
        {
            // ToList builds a new list, so callers iterate over a snapshot of the make slots taken
            // at call time.
            return SushiModel.MakeSushiModelList.ToList();
        }

        public IObservable<Unit> OnEndPrepareAsObservable()
        {
            return PrepareModel.OnEndPrepareAsObservable();
        }

        /// <summary>
        /// Order matters: toppings are chosen first, then three Rice make slots are added, then the
        /// dummy delivery loop starts.
        /// </summary>
        public void DeterminateSushiModelList(List<FishType> fishTypeList)
        {
            DeterminateToppingSushiTypeList(fishTypeList);

            DeterminateMakeSushiModelList();

            // Defer rebuilds the chain on every Repeat pass, so each cycle checks the score again
            // and draws a new random delay. When the score is below 10, Where drops the value and
            // no dummy sushi is sent for that pass. The subscription is not stored, so each call
            // starts a separate loop.
            Observable.Defer(
                () => Observable.ReturnUnit()
                    .Where(_ => ScoreModelReactiveProperty.Value.Score >= 10)
                    .Delay(TimeSpan.FromMilliseconds(UnityEngine.Random.Range(DURATION_MIN_SHOW_DUMMY_SUSHI, DURATION_MAX_SHOW_DUMMY_SUSHI))))
                .Repeat()
                .Subscribe(_ => DeterminateDeliverDummySushiModel());
        }

        /// <summary>
        /// When sushiType equals the enum's default value, a random sushi state other than Rice is
        /// fetched; any other value fetches that exact type. The sushi is added at x = -1800.
        /// </summary>
        public void DeterminateDeliverDummySushiModel(SushiType sushiType = SushiType.ArkShell)
        {
            List<SushiType> excludeSushiTypeList = new List<SushiType>
            {
                SushiType.Rice
            };

            SushiModel.AddDeliverSushiModel(
                -1800f,
                SushiStateTranslator.Translate(
                    sushiType == default(SushiType)
                        ? SushiStateRepository.GetSushiStateEntityUniquely(excludeSushiTypeList, false)
                        : SushiStateRepository.GetSushiStateEntity(sushiType, false)));
        }

        public void DeterminatePrepareSushiModelList(List<FishType> fishTypeList)
        {
            // Sushi are prepared in list order, and each one's index is the prepare list's count
            // at the moment it is added, so indices are 0, 1, 2 and so on.
            fishTypeList.ForEach(fishType => DeterminatePrepareSushiModel(SUSHI_TYPE[fishType]));
        }

        public void RemoveDeliverSushiModel(DeliverSushiModel deliverSushiModel)
        {
            SushiModel.DeliverSushiModelList.Remove(deliverSushiModel);
        }

        /// <summary>
        /// The score is changed on the current model object and Value is never replaced. Changes
        /// are picked up by the per-frame polling in OnIncrementScoreAsObservable. At 50 the call
        /// returns without changing the score.
        /// </summary>
        public void IncrementScore()
        {
            if (ScoreModelReactiveProperty.Value.Score == MAXIMUM_SCORE)
            {
                return;
            }

            ScoreModelReactiveProperty.Value.Score += 1;
        }

        public int GetCurrentScore()
        {
            return ScoreModelReactiveProperty.Value.Score;
        }

        public void SetDropDeliverSushi(bool within)
        {
            DropDeliverSushiReactiveProperty.Value = within;
        }

        /// <summary>
        /// Counts how many put events are active. For example, put(true) twice and put(false) once
        /// leaves 1, so GetPutOnDeliverSushi returns true until the count drops to 0 or below.
        /// </summary>
        public void PutOnDeliverSushi(bool put)
        {
            if (put)
            {
                PutOnDeliverSushiIntReactiveProperty.Value += 1;
            }
            else
            {
                PutOnDeliverSushiIntReactiveProperty.Value -= 1;
            }
        }

        public bool GetPutOnDeliverSushi()
        {
            return PutOnDeliverSushiIntReactiveProperty.Value > 0;
        }

        /// <summary>
        /// Duplicates are allowed. Remove deletes only the first matching entry, and
        /// GetDropMakeSushiIndex reports the entry added last.
        /// </summary>
        public void AddDropMakeSushiIndex(int index)
        {
            DropMakeSushiReactiveCollection.Add(index);
        }

        public void RemoveDropMakeSushiIndex(int index)
        {
            DropMakeSushiReactiveCollection.Remove(index);
        }

        public bool GetDropDeliverSushi()
        {
            return DropDeliverSushiReactiveProperty.Value;
        }

        /// <summary>
        /// Runs only while the score is exactly 0. It sends one order sushi, picked from the given
        /// list by GetRandom, down the same path as a dropped make sushi at x = -1800. The make
        /// index is -1, so it matches no make slot.
        /// </summary>
        public void DeliverOrderSushi(List<SushiType> sushiTypeList)
        {
            if (ScoreModelReactiveProperty.Value.Score != 0)
            {
                return;
            }

            DroppedMakeSushi(-1800f, new MakeSushiModel(-1, sushiTypeList.GetRandom(), null));
        }

        public int GetDropMakeSushiIndex()
        {
            // Returns -1 when nothing is registered; otherwise returns the most recently added
            // index.
            return DropMakeSushiReactiveCollection.Count == 0 ? -1 : DropMakeSushiReactiveCollection.Last();
        }

        public void DroppedMakeSushi(float positionX, ISushiModel sushiModel)
        {
            // Only the dropped model's SushiType is used: a new state model for that type is added
            // as a deliver sushi at positionX.
            SushiModel.AddDeliverSushiModel(positionX,
                SushiStateTranslator.Translate(SushiStateRepository.GetSushiStateEntity(sushiModel.SushiType)));
        }

        /// <summary>
        /// Looks for the make slot whose Index property equals index and replaces the slot at that
        /// list position with the dropped sushi's state. If no slot matches, nothing is replaced.
        /// The drop index collection is cleared in every case.
        /// </summary>
        public void DroppedToppingSushi(ISushiModel sushiModel, int index)
        {
            for (int i = 0; i < SushiModel.MakeSushiModelList.Count; i++)
            {
                if (SushiModel.MakeSushiModelList[i].Index != index)
                {
                    continue;
                }

                SushiModel.ReplaceMakeSushiModel(i,
                    SushiStateTranslator.Translate(SushiStateRepository.GetSushiStateEntity(sushiModel.SushiType)));
                break;
            }

            DropMakeSushiReactiveCollection.Clear();
        }

        /// <summary>
        /// Here index is passed straight through as the list position, and that slot is reset to
        /// Rice.
        /// </summary>
        public void InitializeMakeSushi(int index)
        {
            SushiModel.ReplaceMakeSushiModel(index,
                SushiStateTranslator.Translate(SushiStateRepository.GetSushiStateEntity(SushiType.Rice)));
        }

        public void TappedPagerButton(PagerType pagerType)
        {
            // Tapping one direction disables that button and enables the other, so after Next only
            // Prev can be tapped.
            switch (pagerType)
            {
                case PagerType.Prev:
                    PagerButtonReactivePropertyDictionary[PagerType.Next].Value = true;
                    PagerButtonReactivePropertyDictionary[PagerType.Prev].Value = false;
                    break;
                case PagerType.Next:
                    PagerButtonReactivePropertyDictionary[PagerType.Prev].Value = true;
                    PagerButtonReactivePropertyDictionary[PagerType.Next].Value = false;
                    break;
            }

            // Runs after the enabled flags change, so subscribers see the updated button states. A
            // PagerType missing from the dictionary throws KeyNotFoundException here.
            TappedPagerNextButtonSubjectDictionary[pagerType].OnNext(Unit.Default);
        }

        public List<SushiType> GetOrderableSushiTypeList()
        {
            // Lists the topping sushi types in the order they were added.
            return SushiModel.ToppingSushiModelList.Select(x => x.SushiType).ToList();
        }

        public ISushiNameModel GetSushiNameModel(SushiType sushiType)
        {
            return sushiNameTranslator.Translate(SushiNameRepository.GetSushiNameEntity(sushiType));
        }

        public IObservable<DeliverSushiModel> OnAddedDeliverSushiModel()
        {
            // Emits only deliver sushi added after subscribing; sushi already in the list are not
            // replayed.
            return SushiModel.DeliverSushiModelList.ObserveAdd().Select(x => x.Value).AsObservable();
        }

        public IObservable<IScoreModel> OnIncrementScoreAsObservable()
        {
            // ObserveEveryValueChanged polls Score every frame. That is what detects the in-place
            // increments, which never assign Value. Each new score is turned into a model through
            // the repository entity for that score.
            return ScoreModelReactiveProperty.ObserveEveryValueChanged(x => x.Value.Score)
                .Select(x => ScoreTranslator.Translate(ScoreRepository.GetScoreEntity(x)))
                .AsObservable();
        }

        public IObservable<IMakeSushiModel> OnChangedMakeSushiModel(int index)
        {
            // ObserveReplace reports only replacements, not additions, so the initial Rice slots
            // added by DeterminateMakeSushiModel do not emit. Filtering is by each model's Index,
            // not its list position.
            return SushiModel.MakeSushiModelList.ObserveReplace().Select(x => x.NewValue).Where(x => x.Index == index)
                .AsObservable();
        }

        public IObservable<Unit> OnTappedPagerButtonAsObservable(PagerType pagerType)
        {
            return TappedPagerNextButtonSubjectDictionary[pagerType].AsUnitObservable();
        }

        public IObservable<bool> OnEnabledPagerButtonAsObservable(PagerType pagerType)
        {
            // Skips the current value on subscribe, so observers see only later enable or disable
            // changes.
            return PagerButtonReactivePropertyDictionary[pagerType].SkipLatestValueOnSubscribe().AsObservable();
        }

        private void DeterminateToppingSushiTypeList(List<FishType> fishTypeList)
        {
            fishTypeList.ForEach(fishType => DeterminateToppingSushiModel(SUSHI_TYPE[fishType]));

            // Excludes the fish's own sushi types and Rice from the random picks below. Squid,
            // Octpus and SeaBream exclude one another. For example, fish [Squid, Tuna] adds Squid
            // and Tuna toppings and excludes Squid, Tuna, Rice, Octpus and SeaBream, so the loop
            // adds three other sushi, five toppings in total.
            List<SushiType> excludeSushiTypeList = fishTypeList.Select(x => SUSHI_TYPE[x]).ToList();
            excludeSushiTypeList.Add(SushiType.Rice);

            if (fishTypeList.Contains(FishType.Squid))
            {
                excludeSushiTypeList.Add(SushiType.Octpus);
                excludeSushiTypeList.Add(SushiType.SeaBream);
            }

            if (fishTypeList.Contains(FishType.Octpus))
            {
                excludeSushiTypeList.Add(SushiType.Squid);
                excludeSushiTypeList.Add(SushiType.SeaBream);
            }

            if (fishTypeList.Contains(FishType.SeaBream))
            {
                excludeSushiTypeList.Add(SushiType.Octpus);
                excludeSushiTypeList.Add(SushiType.Squid);
            }

            for (int i = 0; i < 3; i++)
            {
                DeterminateToppingSushiModelUniquely(excludeSushiTypeList);
            }
        }

        private void DeterminateToppingSushiModel(SushiType sushiType)
        {
            SushiModel.AddToppingSushiModel(
                SushiStateTranslator.Translate(SushiStateRepository.GetSushiStateEntity(sushiType)));
        }

        /// <summary>
        /// Adds each pick to the shared exclude list that the caller passed in, so later picks in
        /// the same loop cannot repeat it. The pairs Sparerib/Steak and the trio
        /// Squid/Octpus/SeaBream also exclude one another.
        /// </summary>
        private void DeterminateToppingSushiModelUniquely(List<SushiType> excludeSushiTypeList)
        {
            ISushiStateModel sushiStateModel = SushiStateTranslator.Translate(SushiStateRepository.GetSushiStateEntityUniquely(excludeSushiTypeList, true));
            excludeSushiTypeList.Add(sushiStateModel.SushiType);

            switch (sushiStateModel.SushiType)
            {
                case SushiType.Sparerib:
                    excludeSushiTypeList.Add(SushiType.Steak);
                    break;
                case SushiType.Steak:
                    excludeSushiTypeList.Add(SushiType.Sparerib);
                    break;
                case SushiType.Squid:
                    excludeSushiTypeList.Add(SushiType.Octpus);
                    excludeSushiTypeList.Add(SushiType.SeaBream);
                    break;
                case SushiType.Octpus:
                    excludeSushiTypeList.Add(SushiType.Squid);
                    excludeSushiTypeList.Add(SushiType.SeaBream);
                    break;
                case SushiType.SeaBream:
                    excludeSushiTypeList.Add(SushiType.Octpus);
                    excludeSushiTypeList.Add(SushiType.Squid);
                    break;
            }

            SushiModel.AddToppingSushiModel(sushiStateModel);
        }

        /// <summary>
        /// Creates three make slots, each starting as Rice.
        /// </summary>
        private void DeterminateMakeSushiModelList()
        {
            for (int i = 0; i < 3; i++)
            {
                DeterminateMakeSushiModel();
            }
        }

        private void DeterminateMakeSushiModel()
        {
            SushiModel.AddMakeSushiModel(
                SushiStateTranslator.Translate(SushiStateRepository.GetSushiStateEntity(SushiType.Rice)));
        }

        /// <summary>
        /// Finds the name plate image through the first entry whose fish key maps to this sushi
        /// type. First throws InvalidOperationException when no entry matches, and a key missing
        /// from SUSHI_TYPE throws KeyNotFoundException.
        /// </summary>
        private void DeterminatePrepareSushiModel(SushiType sushiType)
        {
            ISushiStateModel sushiStateModel =
                SushiStateTranslator.Translate(SushiStateRepository.GetSushiStateEntity(sushiType));

            PrepareModel.PrepareSushiModelList.Add(
                new PrepareSushiModel(
                    PrepareModel.PrepareSushiModelList.Count,
                    sushiStateModel.SushiType,
                    FishNamePlateImageRepository.GetEntity().List.First(x => SUSHI_TYPE[x.Key] == sushiStateModel.SushiType).Value,
                    sushiStateModel.SushiStateDictionary));
        }
    }
}
