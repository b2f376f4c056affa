/*
 * Builds one randomized order for each of three family members and judges answers against it. At
 * initialization two shuffled lists are built, one of every fruit type and one of every lorvora
 * type. Each list is read through its own running index, so each person's order takes the next
 * unused entries, and the pour helpings come from the repository. Answers are checked against the
 * stored order and announced on one of two streams, correct or incorrect, that subscribers
 * observe.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using CAFU.Generics.Data.DataStore;
using CAFU.Generics.Domain.Repository;
using ExtraLinq;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Domain.Model;
using JalsaTia.SolnoNex.Domain.Repository;
using UniRx;
using UnityEngine;

namespace JalsaTia.SolnoNex.Domain.UseCase
{
    public class OrderUseCase : ISingletonUseCase
    {
        public OrderUseCase()
        {
        }

        private OrderRepository OrderRepository { get; set; }

        private Dictionary<PersonType, OrderModel> OrderMap { get; set; }
        private Subject<LorvoraType> SelectCorrectAnswerSubject { get; set; }
        private Subject<LorvoraType> SelectIncorrectAnswerSubject { get; set; }

        private List<FruitType> TemporaryFruitTypeList { get; set; }
        private List<LorvoraType> TemporaryLorvoraTypeList { get; set; }
        private int TemporaryFruitTypeListIndex { get; set; }
        private int TemporaryLorvoraTypeListIndex { get; set; }

        /// <summary>
        /// Returns the live dictionary, not a copy, so changes a caller makes are seen here too.
        /// </summary>
        public Dictionary<PersonType, OrderModel> GetOrderModelMap() => OrderMap;

        public OrderModel GetOrderModel(PersonType personType) => OrderMap[personType];

        /// <summary>
        /// Throws KeyNotFoundException for any person other than Father, Mother or Brother, the
        /// only keys DeterminateOrders fills. Otherwise exactly one of the two subjects fires with
        /// the chosen lorvora.
        /// </summary>
        public void SelectAnswer(PersonType personType, LorvoraType lorvoraType)
        {
            if (IsCorrectLorvora(personType, lorvoraType))
            {
                SelectCorrectAnswerSubject.OnNext(lorvoraType);
            }
            else
            {
                SelectIncorrectAnswerSubject.OnNext(lorvoraType);
            }
        }

        public IObservable<LorvoraType> OnCorrectLorvoraSelectedAsObservable() => SelectCorrectAnswerSubject.AsObservable();
        public IObservable<LorvoraType> OnIncorrectLorvoraSelectedAsObservable() => SelectIncorrectAnswerSubject.AsObservable();

        private bool IsCorrectLorvora(PersonType personType, LorvoraType lorvoraType) => OrderMap[personType].LorvoraType == lorvoraType;

        private void DeterminateOrders()
        {
            DeterminateOrder(PersonType.Father);
            DeterminateOrder(PersonType.Mother);
            DeterminateOrder(PersonType.Brother);
        }

        /// <summary>
        /// Each call takes one lorvora and two fruits at the current indices and advances them, so
        /// the three calls use lorvora positions 0 to 2 and fruit positions 0 to 5. Fewer than
        /// three lorvora types or six fruit types makes the list indexer throw.
        /// </summary>
        private void DeterminateOrder(PersonType personType)
        {
            OrderMap[personType] = new OrderModel(personType, TemporaryLorvoraTypeList[TemporaryLorvoraTypeListIndex++], new Dictionary<FruitIndex, FruitType>
            {
                { FruitIndex.Top, TemporaryFruitTypeList[TemporaryFruitTypeListIndex++] },
                { FruitIndex.Bottom, TemporaryFruitTypeList[TemporaryFruitTypeListIndex++] },
            }, new Dictionary<PourType, HelpingType>
            {
                { PourType.Lorvora, OrderRepository.GetHelpingTypeRandomly() },
                { PourType.Milk, OrderRepository.GetHelpingTypeRandomly() },
            });
        }

        public class Factory : DefaultUseCaseFactory<OrderUseCase>
        {
            protected override void Initialize(OrderUseCase instance)
            {
                base.Initialize(instance);
                // The repository must be set before Initialize runs, since building the orders
                // calls it for random helpings.
                instance.OrderRepository = new OrderRepository.Factory().Create();
                instance.Initialize();
            }
        }

        private void Initialize()
        {
            OrderMap = new Dictionary<PersonType, OrderModel>();
            SelectCorrectAnswerSubject = new Subject<LorvoraType>();
            SelectIncorrectAnswerSubject = new Subject<LorvoraType>();
            TemporaryFruitTypeList = Enum.GetValues(typeof(FruitType)).Cast<FruitType>().Shuffle().ToList();
            TemporaryLorvoraTypeList = Enum.GetValues(typeof(LorvoraType)).Cast<LorvoraType>().Shuffle().ToList();
            TemporaryFruitTypeListIndex = 0;
            TemporaryLorvoraTypeListIndex = 0;
            DeterminateOrders();
        }
    }
}
