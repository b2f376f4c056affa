/*
 * Tracks a drag gauge and raises an event carrying a mix model whenever the gauge passes one of
 * the thresholds stored in the repository. The factory builds the repository, translator and
 * subject, then calls Initialize, which turns every threshold/entity pair into a map from
 * threshold to translated model. IncreaseGauge adds a capped amount and checks which thresholds
 * fall in the range the gauge just moved through. The gauge never resets, so as it rises each
 * threshold is crossed at most once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Domain.Translator;
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Data.DataStore;
using CAFU.Generics.Domain.Repository;
using UniRx;
using JalsaTia.Obdara.Data.Entity.ScriptableObject;
using JalsaTia.Obdara.Domain.Model;
using JalsaTia.Obdara.Domain.Translator;

namespace JalsaTia.Obdara.Domain.UseCase
{
    public class CookStirFryVegetableBentoMixUseCase : IUseCase
    {
        #region IUseCase implementation

        public class Factory : DefaultUseCaseFactory<CookStirFryVegetableBentoMixUseCase>
        {
            #region AbstractUseCaseFactory implementation

            protected override void Initialize(CookStirFryVegetableBentoMixUseCase instance)
            {
                base.Initialize(instance);

                instance.MixRepository = new GenericRepository<CookStirFryVegetableBentoMixPairEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();

                instance.MixModelTranslator = new DefaultTranslatorFactory<CookStirFryVegetableBentoMixModelTranslator>().Create();

                instance.OnReachedThresholdSubject = new Subject<ICookStirFryVegetableBentoMixModel>();

                // Must be last, because building the map reads the repository and the translator
                // assigned above.
                instance.Initialize();
            }

            #endregion
        }

        #endregion

        #region IGenericRepository

        IGenericRepository<CookStirFryVegetableBentoMixPairEntityList> MixRepository { get; set; }

        #endregion

        #region ITranslator

        CookStirFryVegetableBentoMixModelTranslator MixModelTranslator { get; set; }

        #endregion

        #region Property

        /// <summary>
        /// Keyed by threshold value. ToDictionary throws if two pairs in the list share the same
        /// key.
        /// </summary>
        Dictionary<float, ICookStirFryVegetableBentoMixModel> Threshold2MixModelMap { get; set; }

        #endregion

        #region 閾値に達したときのevent

        Subject<ICookStirFryVegetableBentoMixModel> OnReachedThresholdSubject { get; set; }

        #endregion

        #region 課題の中で使う2つ目のゲージ

        /// <summary>
        /// Unlike the pork cutlet gauge, nothing here resets it.
        /// </summary>
        float DragGauge { get; set; }

        #endregion

        #region Constant

        const float MIN_GAUGE_AMOUNT = 50;

        #endregion

        #region Private method

        void Initialize()
        {
            Threshold2MixModelMap = MixRepository.GetEntity().List.ToDictionary(x => x.Key, x => MixModelTranslator.Translate(x.Value));
        }

        #endregion

        #region Public method

        public void IncreaseGauge(float amount)
        {
            var before = DragGauge;

            // Each step is capped at 50. Example: at 80 with amount 30, the gauge moves to 110.
            DragGauge += Math.Min(amount, MIN_GAUGE_AMOUNT);

            // A threshold counts when it lies in (before, after]. With thresholds 100 and 200,
            // moving from 80 to 110 matches 100 only, and a later move from 110 to 150 matches
            // nothing.
            if (IsReachedThresholdTimelineName(before, DragGauge))
            {
                // First returns a single match, so at most one event is raised per call even if
                // one step covers several thresholds.
                OnReachedThresholdSubject.OnNext(GetReachedThresholdMixModel(before, DragGauge));
            }
        }

        #endregion

        #region Public event

        public IObservable<ICookStirFryVegetableBentoMixModel> OnReachedThresholdAsObservable()
        {
            return OnReachedThresholdSubject.AsObservable();
        }

        #endregion

        #region Private method

        Boolean IsReachedThresholdTimelineName(float before, float after)
        {
            return Threshold2MixModelMap.Any(x => before < x.Key && x.Key <= after);
        }

        ICookStirFryVegetableBentoMixModel GetReachedThresholdMixModel(float before, float after)
        {
            return Threshold2MixModelMap.First(x => before < x.Key && x.Key <= after).Value;
        }

        #endregion
    }
}
