/*
 * Tracks which prescribed tablet slots of a tray have been filled, and reports each drop as
 * correct, incorrect or completing the tray. A caller records the tablet currently held over the
 * tray with DropTabletInTray or DropTabletOutFromTray, then calls FinishPicking. FinishPicking
 * looks the held tablet up among the prescription's slots, marks the matching slot in the shared
 * TabletTrayState collection and raises an event. An internal subscription, set up when the
 * factory creates the instance, watches correct fills and announces once when every slot is true.
 */
using System;
using System.Linq;
using CAFU.Core.Domain.Translator;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using CAFU.Generics.Data.DataStore;
using CAFU.Generics.Domain.Repository;
using JalsaTia.SolraRio.Data.Entity;
using JalsaTia.SolraRio.Domain.Enumerates;
using JalsaTia.SolraRio.Domain.Repository;
using JalsaTia.SolraRio.Domain.Translator;
using UniRx;

namespace JalsaTia.SolraRio.Domain.UseCase
{
    public class PickTabletToTrayUseCase : IUseCase
    {
        #region Factory

        public class Factory : DefaultUseCaseFactory<PickTabletToTrayUseCase>
        {
            protected override void Initialize(PickTabletToTrayUseCase instance)
            {
                base.Initialize(instance);
                // The prescription repository has to be assigned before the tray state is created
                // below, because the tray's size comes from DrugCount, which reads this
                // repository.
                instance.TabletPrescriptionRepository = new TabletPrescriptionRepository.Factory().Create();
                instance.TabletImageRepository = new GenericRepository<TabletImageEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
                instance.TabletTranslator = new DefaultTranslatorFactory<TabletTranslator>().Create();
                // One false entry per prescribed drug; e.g. a DrugCount of 3 gives [false, false,
                // false].
                instance.TabletTrayState = new ReactiveCollection<bool>(new bool[instance.DrugCount]);

                // Creates the three subjects and the all-filled subscription; no event can be
                // raised before this runs, since the subjects are null until then.
                instance.Initialize();
            }
        }

        #endregion

        #region プロパティ

        private TabletPrescriptionRepository TabletPrescriptionRepository { get; set; }

        private TabletTranslator TabletTranslator { get; set; }

        private IGenericRepository<TabletImageEntityList> TabletImageRepository { get; set; }

        private ReactiveCollection<bool> TabletTrayState { get; set; }

        /// <summary>
        /// Holds the tablet last dropped in the tray; TabletType.None means nothing is held, and
        /// FinishPicking leaves this value as it is.
        /// </summary>
        private TabletType CurrentDroppedTablet { get; set; }

        public int TrayIndex { get; set; }

        private int DrugCount
        {
            get { return TabletPrescriptionRepository.DrugCount; }
        }

        private Subject<Unit> OnTrayCorrectDrugFilled { get; set; }

        public IObservable<Unit> OnTrayCorrectDrugFilledObservable()
        {
            return OnTrayCorrectDrugFilled.AsObservable();
        }

        private Subject<Unit> OnTrayIncorrectDrugFilled { get; set; }

        public IObservable<Unit> OnTrayIncorrectDrugFilledObservable()
        {
            return OnTrayIncorrectDrugFilled.AsObservable();
        }

        private Subject<Unit> OnTrayAllDrugsFilled { get; set; }

        public IObservable<Unit> OnTrayAllDrugsFilledObservable()
        {
            return OnTrayAllDrugsFilled.AsObservable();
        }

        #endregion

        #region サンプリング

        private TabletType SampleTabletType(int index)
        {
            return TabletPrescriptionRepository.GetTabletType(index);
        }

        #endregion

        #region 計量

        public void StartPicking()
        {
        }

        public void DropTabletInTray(TabletType tabletType)
        {
            CurrentDroppedTablet = tabletType;
        }

        public void DropTabletOutFromTray(TabletType tabletType)
        {
            CurrentDroppedTablet = TabletType.None;
        }

        /// <summary>
        /// Scans slots in index order and fills the first one whose prescribed type equals the held
        /// tablet. E.g. with slots [A, B, C] and B held, index 1 becomes true and the correct event
        /// is raised, while a held D matches nothing and raises the incorrect event. With nothing
        /// held, no event is raised at all.
        /// </summary>
        public void FinishPicking()
        {
            if (CurrentDroppedTablet == TabletType.None)
            {
                return;
            }

            for (var x = 0; x < DrugCount; x++)
            {
                if (SampleTabletType(x) == CurrentDroppedTablet)
                {
                    // The slot is set before the event is raised, so the all-filled check that
                    // runs on that event already sees it as filled.
                    TabletTrayState[x] = true;
                    OnTrayCorrectDrugFilled.OnNext(Unit.Default);
                    return;
                }
            }

            OnTrayIncorrectDrugFilled.OnNext(Unit.Default);
        }

        /// <summary>
        /// Emits whenever the slot at index is assigned true through the collection indexer, as
        /// FinishPicking does; assignments of false are filtered out.
        /// </summary>
        public IObservable<Unit> OnTrayDrugFilledObservable(int index)
        {
            return TabletTrayState.ObserveReplace().Where(tray => tray.Index == index && tray.NewValue).Select(_ => Unit.Default);
        }

        #endregion

        #region 購読

        private void StartObservingOnTrayCorrectDrugFilled()
        {
            OnTrayCorrectDrugFilledObservable().Subscribe(_ =>
            {
                // Completing the subject right after its single notification means subscribers
                // hear about a full tray at most once.
                if (!TabletTrayState.All(value => value))
                {
                    return;
                }

                OnTrayAllDrugsFilled.OnNext(Unit.Default);
                OnTrayAllDrugsFilled.OnCompleted();
            });
        }

        #endregion

        #region メソッド

        private void Initialize()
        {
            OnTrayCorrectDrugFilled = new Subject<Unit>();
            OnTrayIncorrectDrugFilled = new Subject<Unit>();
            OnTrayAllDrugsFilled = new Subject<Unit>();

            StartObservingOnTrayCorrectDrugFilled();
        }

        #endregion
    }
}
