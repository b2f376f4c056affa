/*
 * Keeps the state of one topping screen: which topping is selected and which topping has been
 * placed at each position. It publishes each change through Rx streams. The factory first sets the
 * translator and the image repository, and then builds one model for each ToppingType value; that
 * build needs both, so the order matters. Reload must run before SetTopping or
 * SelectedToppingResult, because only Reload creates AssignedToppings. A selection marks one
 * model, and SetTopping then places that model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using CAFU.Generics.Data.DataStore;
using CAFU.Generics.Domain.Repository;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Velnedex.Data.Entity;
using JalsaTia.Velnedex.Data.Entity.ScriptableObject;
using JalsaTia.Velnedex.Domain.Enumerates;
using JalsaTia.Velnedex.Domain.Model;
using JalsaTia.Velnedex.Domain.Repository;
using JalsaTia.Velnedex.Domain.Translator;
using UniRx;
using UnityEngine;
using FirebaseAnalytics = JalsaTia.Velnedex.Utility.FirebaseAnalytics;

namespace JalsaTia.Velnedex.Domain.UseCase
{
    public class ToppingUseCase : IUseCase
    {
        /// <summary>
        /// A replay subject, so a subscriber that arrives after the factory has run still receives
        /// every model emitted at initialization.
        /// </summary>
        private ReplaySubject<IToppingModel> InitializeToppingReplaySubject { get; } = new ReplaySubject<IToppingModel>();

        private Subject<IToppingModel> SetToppingSubject { get; } = new Subject<IToppingModel>();

        private Subject<IToppingModel> SelectToppingSubject { get; } = new Subject<IToppingModel>();

        private Subject<Unit> ClearSubject { get; } = new Subject<Unit>();

        private ToppingTranslator ToppingTranslator { get; set; }

        private IGenericRepository<ToppingImagePairEntityList> ToppingImageRepository { get; set; }

        private List<IToppingModel> ToppingModelList { get; set; }

        /// <summary>
        /// Maps each occupied position to the topping type placed there; assigning a topping to a
        /// position that is already occupied overwrites that entry.
        /// </summary>
        private Dictionary<ToppingPosition, ToppingType> AssignedToppings { get; set; }

        private void InitializeToppingModel()
        {
            ToppingModelList = new List<IToppingModel>();
            var list = ToppingImageRepository.GetEntity();
            foreach (ToppingType toppingType in Enum.GetValues(typeof(ToppingType)))
            {
                // The image pair for each type is looked up by the type itself, so the model list
                // follows the order of the enum values.
                var toppingModel = ToppingTranslator.Translate(toppingType, list.GetChildEntity(toppingType).Value);
                ToppingModelList.Add(toppingModel);
                InitializeToppingReplaySubject.OnNext(toppingModel); // 初期化の際にモデルの情報を流す
            }
        }

        public void Reload()
        {
            AssignedToppings = new Dictionary<ToppingPosition, ToppingType>();
            // Models are reloaded in place, so the same instances that were replayed at
            // initialization stay in use.
            ToppingModelList.ForEach(x => x.Reload());
        }

        public void SelectTopping(ToppingType type)
        {
            // Every model is reloaded before the chosen one is flagged, so SetTopping's
            // FirstOrDefault finds the model picked most recently.
            ToppingModelList.ForEach(x => x.Reload());
            // First throws InvalidOperationException if no model carries that Type.
            var toppingModel = ToppingModelList.First(x => x.Type == type);
            toppingModel.Selected = true;
            SelectToppingSubject.OnNext(toppingModel);
        }

        public void SelectedToppingResult(string scene)
        {
            // One result event is logged for each occupied position, so a type placed at two
            // positions is logged twice.
            AssignedToppings.Values.ToList().ForEach(x =>
            {
                FirebaseAnalytics.Instance.LogEventResult(scene, true, x.ToString());
            });
        }

        public void SetTopping(ToppingPosition position)
        {
            var selectedTopping = ToppingModelList.FirstOrDefault(x => x.Selected);
            if (selectedTopping == null)
            {
                return;
            }

            // The check uses the requested position, before any Seaweed remapping below.
            if (!selectedTopping.AvailablePositionList.Exists(x => x == position))
            {
                return;
            }

            if (selectedTopping.Type == ToppingType.Seaweed)
            {
                // Seaweed always goes to its own dedicated key, whichever allowed position was
                // tapped.
                position = ToppingPosition.Seaweed;
            }
            AssignedToppings[position] = selectedTopping.Type;

            // This fires on every call that leaves exactly three keys, not only on the first: with
            // three positions filled, re-placing a topping at one of them overwrites that entry,
            // the count stays 3, and Clear is emitted again.
            if (AssignedToppings.Keys.Count == 3)
            {
                // Clear is emitted before the model's AssignedPosition is updated and before the
                // set event, so clear subscribers run first.
                ClearSubject.OnNext(Unit.Default);
            }

            selectedTopping.AssignedPosition = position;
            SetToppingSubject.OnNext(selectedTopping);
        }

        public IObservable<IToppingModel> InitializeToppingAsObservable => InitializeToppingReplaySubject;

        public IObservable<IToppingModel> OnSetToppingAsObservable => SetToppingSubject;

        public IObservable<IToppingModel> OnSelectToppingAsObservable => SelectToppingSubject;

        public IObservable<Unit> OnClearAsObservable => ClearSubject;

        public class Factory : DefaultUseCaseFactory<ToppingUseCase>
        {
            protected override void Initialize(ToppingUseCase instance)
            {
                base.Initialize(instance);
                instance.ToppingTranslator = new ToppingTranslator.Factory().Create();
                instance.ToppingImageRepository = new GenericRepository<ToppingImagePairEntityList, GenericEntityContainerDataStore<ToppingImagePairEntityList>.DefaultResolver>.Factory().Create();
                instance.InitializeToppingModel();
            }
        }
    }
}
