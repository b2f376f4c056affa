/*
 * Runs a single-round gas-delivery game whose houses and expected tanks come from one repository
 * entity, read once in Initialize. Each IncreaseCountHouseCorrect call raises the count on
 * TransportGasModel and pushes the new value through a subject. Initialize's own subscription then
 * sets IsCorrectSetGasTank from the model's IsDoneSet. The observables report drops per house, the
 * running count, the count reaching FirstViewHouseCount, and the completed set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Domain.Repository;
using CAFU.Core.Domain.Translator;
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Domain.Repository;
using JalsaTia.Renbevia.Application.Enumerates;
using JalsaTia.Renbevia.Data.Entity;
using JalsaTia.Renbevia.Domain.Model;
using JalsaTia.Renbevia.Domain.Translator;
using UniRx;

namespace JalsaTia.Renbevia.Domain.UseCase
{
    public class TransportGasUseCase : ITransportGasUseCase
    {
        ITransportGasModel TransportGasModel { get; set; }
        TransportGasTranslator TransportGasTranslator { get; set; }

        HouseTranslator HouseTranslator { get; set; }
        IGenericRepository<TransportGasEntity> TransportGasRepository { get; set; }
        IGenericRepository<HouseHollowEntityList> HouseHollowRepository { get; set; }
        IGenericRepository<HouseDropGasCorrectEntityList> HouseDropGasCorrectRepository { get; set; }

        // ゲームが完了したかを判断するプロパティ
        ReactiveProperty<bool> IsCorrectSetGasTank { get; set; }

        /// <summary>
        /// Unlike a ReactiveProperty, this subject keeps no value, so a subscriber sees only
        /// increments made after it subscribed.
        /// </summary>
        Subject<int> CountHouseCorrectSubject { get; set; }

        void Initialize()
        {
            // Both reactive members are created here rather than in the Factory, so Initialize
            // must run before any observable is requested.
            IsCorrectSetGasTank = new ReactiveProperty<bool>(false);
            CountHouseCorrectSubject = new Subject<int>();
            TransportGasModel = TransportGasTranslator.Translate(TransportGasRepository.GetEntity());

            CountHouseCorrectAsObservable()
                .Subscribe(_ =>
                {
                    // Re-checked on every increment; the property only notifies when its value
                    // changes, so OnDragSetCorrectHouseAsObservable fires when the result turns
                    // true.
                    IsCorrectSetGasTank.Value = TransportGasModel.IsDoneSet();
                });
        }

        public void Start()
        {
        }

        public void Finish()
        {
        }

        /// <summary>
        /// 正解のガスが入った家の数を増やす
        /// </summary>
        public void IncreaseCountHouseCorrect()
        {
            // The count lives on the model, and the subject only carries the new value, which is
            // why CountHouseCorrect reads the model.
            TransportGasModel.CountHouseCorrect++;
            CountHouseCorrectSubject.OnNext(TransportGasModel.CountHouseCorrect);
        }

        /// <summary>
        /// 家の正解数を返す
        /// </summary>
        /// <returns></returns>
        public int CountHouseCorrect()
        {
            return TransportGasModel.CountHouseCorrect;
        }

        public List<IHouseModel> GetRandomizedHouseModelListTop()
        {
            var indexArea = 0;
            return TransportGasModel.HouseListTop
                .Select(houseType => HouseTranslator.Translate(indexArea++, houseType,
                    () => HouseHollowRepository.GetEntity().GetChildEntity(houseType),
                    () => HouseDropGasCorrectRepository.GetEntity().GetChildEntity(houseType)))
                .ToList();
        }

        public List<IHouseModel> GetRandomizedHouseModelListBottom()
        {
            // Bottom houses continue the area index after the top row, e.g. 3 onward after three
            // top houses, so both rows index one TransportGasState.
            var indexArea = TransportGasModel.CountHouseTop;
            return TransportGasModel.HouseListBottom
                .Select(houseType => HouseTranslator.Translate(indexArea++, houseType,
                    () => HouseHollowRepository.GetEntity().GetChildEntity(houseType),
                    () => HouseDropGasCorrectRepository.GetEntity().GetChildEntity(houseType)))
                .ToList();
        }

        public IObservable<Unit> OnDragCorrectGasTankAsObservable(IHouseModel houseModel)
        {
            return TransportGasModel.TransportGasState[houseModel.IndexArea][houseModel.HouseType]
                .Where(x => x)
                .AsUnitObservable();
        }

        public IObservable<Unit> OnDragSetCorrectHouseAsObservable()
        {
            // The property replays its current value, so a subscriber arriving after the set is
            // complete gets the signal at once.
            return IsCorrectSetGasTank
                .Where(x => x)
                .AsUnitObservable();
        }

        public IObservable<int> CountHouseCorrectAsObservable()
        {
            return CountHouseCorrectSubject
                .Where(x => x > 0)
                .AsObservable();
        }

        public bool IsCorrect(GasTankType gasTankType, IHouseModel houseModel)
        {
            return TransportGasModel.GasTankMap[houseModel.HouseType] == gasTankType;
        }

        public void DroppedGasTank(IHouseModel houseModel)
        {
            TransportGasModel.TransportGasState[houseModel.IndexArea][houseModel.HouseType].Value = true;
        }

        //全体の家の半分が正しくガスが入ったとき
        public IObservable<Unit> OnCorrectHalfHousePerSetAsobservable()
        {
            // With FirstViewHouseCount of 3, this fires on the third increment; the model value is
            // read at each emission.
            return CountHouseCorrectAsObservable()
                .Where(x => x == TransportGasModel.FirstViewHouseCount)
                .AsUnitObservable();
        }

        public class Factory : DefaultUseCaseFactory<TransportGasUseCase>
        {
            protected override void Initialize(TransportGasUseCase instance)
            {
                base.Initialize(instance);

                instance.TransportGasTranslator = new DefaultTranslatorFactory<TransportGasTranslator>().Create();
                instance.HouseTranslator = new DefaultTranslatorFactory<HouseTranslator>().Create();
                instance.TransportGasRepository = new GenericRepository<TransportGasEntity>.Factory().Create();
                instance.HouseHollowRepository = new GenericRepository<HouseHollowEntityList>.Factory().Create();
                instance.HouseDropGasCorrectRepository = new GenericRepository<HouseDropGasCorrectEntityList>.Factory().Create();
                // The repository and translators must be set before Initialize, which reads the
                // entity and builds the model immediately.
                instance.Initialize();
            }
        }
    }
}
