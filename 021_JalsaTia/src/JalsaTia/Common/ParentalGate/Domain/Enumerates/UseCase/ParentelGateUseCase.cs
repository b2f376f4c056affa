/*
 * Runs the star-tapping challenge of a parental gate. The nested Factory builds the models and
 * repositories and then calls Initialize. Initialize builds a shuffled list of star models with
 * sprites, one click-count model per StarType, and a randomly chosen target, then subscribes to
 * the click counts. Reaching UNLOCK_COUNT taps on the target sets the unlock state to Succeed, and
 * any tap on another star sets it to Failure. Callers observe those results and the separate
 * visibility state through the observable methods. They also hand in the callback model through
 * SetParentalGateModel before calling Unlock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Domain.Repository;
using CAFU.Generics.Data.Entity;
using CAFU.Generics.Data.DataStore;
using Data.Entity;
using ExtraLinq;
using JalsaTia.Common.ParentalGate.Domain.Model;
using UniRx;

namespace JalsaTia.Common.ParentalGate.Domain.Enumerates.UseCase
{
    public class ParentelGateUseCase : IParentelGateUseCase
    {
        public class Factory : DefaultUseCaseFactory<ParentelGateUseCase>
        {
            protected override void Initialize(ParentelGateUseCase instance)
            {
                base.Initialize(instance);
                instance.VisibilityStateModel = new DefaultModelFactory<VisibilityStateModel>().Create();
                instance.StarImageRepository = new GenericRepository<StarImagePairListEntity, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
                instance.TargetColorImageRepository = new GenericRepository<TargetColorImagePairListEntity, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
                instance.UnlockStateModel = new DefaultModelFactory<UnlockStateModel>().Create();
                // Initialize must run last because it reads both repositories and
                // UnlockStateModel, which are assigned above. ParentalGateModel is not set here
                // and stays null until SetParentalGateModel is called.
                instance.Initialize();
            }
        }

        /// <summary>
        /// The success subscription matches only when the count equals exactly 3. A fourth tap on
        /// the target therefore does not emit again.
        /// </summary>
        const int UNLOCK_COUNT = 3;

        IVisibilityStateModel VisibilityStateModel { get; set; }
        /// <summary>
        /// This is assigned only through SetParentalGateModel, and Unlock dereferences it, so it
        /// must be set before Unlock runs.
        /// </summary>
        IParentalGateModel ParentalGateModel { get; set; }
        List<IStarStateModel> StarStateModelList { get; set; }
        List<IStarModel> StarModelList { get; set; }
        ITargetColorModel TargetColorModel { get; set; }
        IUnlockStateModel UnlockStateModel { get; set; }
        IGenericRepository<StarImagePairListEntity> StarImageRepository { get; set; }
        IGenericRepository<TargetColorImagePairListEntity> TargetColorImageRepository { get; set; }

        public IParentalGateModel GetParentalGateModel()
        {
            return ParentalGateModel;
        }

        public void SetParentalGateModel(IParentalGateModel parentalGateModel)
        {
            ParentalGateModel = parentalGateModel;
        }

        public List<IStarModel> GetStarModelList()
        {
            return StarModelList;
        }

        public List<IStarStateModel> GetStarStateModelList()
        {
            return StarStateModelList;
        }

        public ITargetColorModel GetTargetColorModel()
        {
            return TargetColorModel;
        }

        public void TapStar(StarType starType)
        {
            // Every StarType value gets a state model in CreateStarStateModelList, so any defined
            // StarType is found. The increment triggers the success or failure subscriptions made
            // in Initialize.
            var starStateModel = StarStateModelList.Find(x => x.StarType == starType);
            starStateModel.ClickCount.Value++;
        }

        public void Show()
        {
            // Each of these four setters pushes the new value to subscribers of
            // OnChangeVisibilityStateAsObservable. A ReactiveProperty does not re-emit when it is
            // set to the value it already holds.
            VisibilityStateModel.VisibilityState.Value = Enumerates.VisibilityState.Show;
        }

        public void Shown()
        {
            VisibilityStateModel.VisibilityState.Value = Enumerates.VisibilityState.Shown;
        }

        public void Hide()
        {
            VisibilityStateModel.VisibilityState.Value = Enumerates.VisibilityState.Hide;
        }

        public void Hidden()
        {
            VisibilityStateModel.VisibilityState.Value = Enumerates.VisibilityState.Hidden;
        }

        public IObservable<VisibilityState> OnChangeVisibilityStateAsObservable()
        {
            // A ReactiveProperty sends its current value on subscribe, so a new subscriber first
            // receives the present state, which is Hidden for a fresh model.
            return VisibilityStateModel.VisibilityState.AsObservable();
        }

        public IObservable<Unit> OnUnlockSucceedAsObservable()
        {
            // The property starts at None, and the current value is replayed on subscribe. So a
            // subscriber added after success still receives one Succeed notification.
            return UnlockStateModel.UnlockState.Where(x => x == UnlockState.Succeed).AsUnitObservable();
        }

        public IObservable<Unit> OnUnlockFailureAsObservable()
        {
            return UnlockStateModel.UnlockState.Where(x => x == UnlockState.Failure).AsUnitObservable();
        }

        public void Unlock()
        {
            // The unlock state is not consulted here; the caller decides when to invoke the
            // supplied unlock callback.
            ParentalGateModel.OnUnlock();
        }

        void CreateTargetModel()
        {
            // One StarType is picked at random as the target. Its sprite comes from the
            // target-image list, so that asset needs an entry for the chosen key, otherwise
            // child.Value cannot be read.
            var starType = Enum.GetValues(typeof(StarType)).Cast<StarType>().Random();
            var entity = TargetColorImageRepository.GetEntity();
            var child = entity.GetChildEntity(starType);
            TargetColorModel = new TargetColorModel(starType, child.Value);
        }

        void CreateStarModelList()
        {
            // Every StarType appears once, in shuffled order. Callers of GetStarModelList see this
            // order.
            StarModelList = Enum.GetValues(typeof(StarType))
                .Cast<StarType>()
                .Shuffle()
                .Select(x =>
                {
                    var entity = StarImageRepository.GetEntity();
                    // The sprite for StarType x is looked up by key in the star-image asset, so
                    // that asset needs an entry for every StarType.
                    var child = entity.GetChildEntity(x);
                    return new StarModel(x, child.Value);
                })
                .Cast<IStarModel>()
                .ToList();
        }

        void CreateStarStateModelList()
        {
            // State models keep enum order, not the shuffled order of StarModelList. Stars and
            // their states are matched by StarType, never by index.
            StarStateModelList = Enum.GetValues(typeof(StarType))
                .Cast<StarType>()
                .Select(x => new StarStateModel(x))
                .Cast<IStarStateModel>()
                .ToList();
        }

        void Initialize()
        {
            CreateStarModelList();
            CreateStarStateModelList();
            CreateTargetModel();
            // This Find needs both StarStateModelList and TargetColorModel, so the three Create
            // calls above must run first.
            var targetStarStateModel = StarStateModelList.Find(x => x.StarType == TargetColorModel.StarType);
            // Counts start at 0, so the initial emission does not match. For example, tapping the
            // target three times sets Succeed on the third tap.
            targetStarStateModel.ClickCount.Where(x => x == UNLOCK_COUNT)
                .Subscribe(_ =>
                {
                    UnlockStateModel.UnlockState.Value = UnlockState.Succeed;
                });
            // Every non-target star gets a failure watcher. For example, two taps on the target
            // and then one on another star give Failure, because the unlock state is never reset
            // or locked.
            var others = StarStateModelList.Where(x => x.StarType != TargetColorModel.StarType).ToList();
            others.ForEach(starStateModel =>
            {
                // The condition x > 0 skips the initial 0. Later taps on the same wrong star set
                // Failure again, but the unchanged value is not re-emitted.
                starStateModel.ClickCount.Where(x => x > 0)
                    .Subscribe(_ =>
                    {
                        UnlockStateModel.UnlockState.Value = UnlockState.Failure;
                    });
            });
        }
    }
}
