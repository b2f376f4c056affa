/*
 * Manages the father, mother and child customers of a sushi round. Each customer gets an avatar
 * and a sushi order sampled from the orderable types not already ordered. Delivered sushi is
 * checked against each order, and successful deliveries are published through two subjects. The
 * factory fills every dependency with empty lists, so DeterminateCustomerModelDictionary must run
 * before any delivery or reorder call, because both read CustomerModelList. OrderingSushiTypeList
 * is the shared record of the types currently ordered, and creating and reordering keep it in step
 * with each customer's order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using JalsaTia.Elnotra.Domain.Enumerates;
using JalsaTia.Elnotra.Domain.Model;
using JalsaTia.Elnotra.Domain.Repository;
using JalsaTia.Elnotra.Domain.Translator;
using UniRx;
using UnityEngine;

namespace JalsaTia.Elnotra.Domain.UseCase
{
    public class CustomerUseCase : ISingletonUseCase
    {
        #region プロパティ

        private AvatarRepository AvatarRepository { get; set; }

        private SushiStateRepository SushiStateRepository { get; set; }

        private AvatarTranslator AvatarTranslator { get; set; }

        private SushiStateTranslator SushiStateTranslator { get; set; }

        private List<ICustomerModel> CustomerModelList { get; set; }

        private List<SushiType> OrderableSushiTypeList { get; set; }

        private List<SushiType> OrderingSushiTypeList { get; set; }

        private Subject<int> EatSushiSubject { get; set; }

        private Subject<int> EatenSushiTypeSubject { get; set; }

        #endregion

        /// <summary>
        /// 家族構成と注文できるメニューに応じてお客さんモデルの辞書を決定
        /// </summary>
        public void DeterminateCustomerModelDictionary(List<SushiType> orderableSushiTypeList)
        {
            // Kept so that ReorderSushi can later sample from the same orderable set.
            OrderableSushiTypeList = orderableSushiTypeList;

            // Order matters: each call adds its chosen type to OrderingSushiTypeList, so Mother
            // and then Child are offered only types the earlier customers have not taken.
            DeterminateCustomerModel(CustomerType.Father, orderableSushiTypeList);
            DeterminateCustomerModel(CustomerType.Mother, orderableSushiTypeList);
            DeterminateCustomerModel(CustomerType.Child, orderableSushiTypeList);
        }

        public void OnTriggerEnterDeliverSushi(int customerIndex, ISushiModel sushiModel)
        {
            foreach (var customerModel in CustomerModelList)
            {
                // customerIndex is compared with the enum's integer value, so callers must pass
                // the number that matches the customer's CustomerType.
                if ((int) customerModel.CustomerType != customerIndex)
                {
                    continue;
                }

                // Only a delivery matching the customer's ordered type raises events; any other
                // sushi produces nothing here.
                if (customerModel.OrderSushiModel.SushiType == sushiModel.SushiType)
                {
                    EatSushiSubject.OnNext(customerIndex);
                    // The sushi's hash code is the key OnEatenAsObservable filters on, so
                    // subscribers must pass that same sushi's GetHashCode result.
                    EatenSushiTypeSubject.OnNext(sushiModel.GetHashCode());
                }
            }
        }

        /// <summary>
        /// お客さんが欲しい寿司以外が届いてしまった場合再注文の処理
        /// </summary>
        /// <param name="customerType">お客さんの種類</param>
        public void ReorderSushi(CustomerType customerType)
        {
            var customerModel = CustomerModelList
                .Find(x => x.CustomerType == customerType);
            
            // The old type is released before sampling, so it becomes a candidate again and the
            // new order may repeat it.
            OrderingSushiTypeList.Remove(customerModel.OrderSushiModel.SushiType);
            
            var orderSushiModel = SushiStateTranslator.Translate(
                SushiStateRepository.SampleEatableSushiStateEntity(
                    OrderableSushiTypeList.Except(OrderingSushiTypeList).ToList()));
            OrderingSushiTypeList.Add(orderSushiModel.SushiType);

            // The order object is replaced rather than changed, and the Plate entry of the
            // translated state dictionary supplies its second value.
            customerModel.OrderSushiModel = new OrderSushiModel(
                orderSushiModel.SushiType,
                orderSushiModel.SushiStateDictionary[SushiState.Plate]);
        }

        public List<ICustomerModel> GetCustomerModelList()
        {
            return CustomerModelList;
        }

        /// <summary>
        /// Emits once per matching delivery for this customer index. A Subject keeps no history, so
        /// deliveries made before subscribing are not replayed.
        /// </summary>
        public IObservable<Unit> OnEatSushiAsObservable(int customerIndex) =>
            EatSushiSubject
                .Where(x => x == customerIndex)
                .AsUnitObservable();

        public IObservable<Unit> OnEatenAsObservable(int hashCode) =>
            EatenSushiTypeSubject
                .Where(x => x == hashCode)
                .AsUnitObservable();

        /// <summary>
        /// Samples an order from candidates not yet ordered and records its type, then adds the
        /// customer with an avatar chosen by SampleAvatarType.
        /// </summary>
        private void DeterminateCustomerModel(CustomerType customerType, List<SushiType> orderableSushiTypeList)
        {
            var orderSushiModel = SushiStateTranslator.Translate(
                SushiStateRepository.SampleEatableSushiStateEntity(
                    orderableSushiTypeList.Except(OrderingSushiTypeList).ToList()));
            OrderingSushiTypeList.Add(orderSushiModel.SushiType);

            CustomerModelList
                .Add(new CustomerModel(
                    customerType,
                    AvatarTranslator.Translate(AvatarRepository.GetAvatarEntity(SampleAvatarType(customerType))),
                    new OrderSushiModel(
                        orderSushiModel.SushiType,
                        orderSushiModel.SushiStateDictionary[SushiState.Plate])));
        }

        private AvatarType SampleAvatarType(CustomerType customerType)
        {
            switch (customerType)
            {
                case CustomerType.Father:
                    return AvatarType.Man;
                case CustomerType.Mother:
                    return AvatarType.Woman;
                default:
                    // The integer overload of Random.Range excludes its upper bound, so the
                    // child's avatar is the AvatarType with value 2 or 3, picked at random.
                    return (AvatarType) UnityEngine.Random.Range(2, 4);
            }
        }

        #region Factory

        public class Factory : DefaultUseCaseFactory<CustomerUseCase>
        {
            protected override void Initialize(CustomerUseCase instance)
            {
                base.Initialize(instance);

                // All lists and subjects exist only after this runs, so the use case must come
                // from this factory before any method is called.
                instance.AvatarRepository = new AvatarRepository.Factory().Create();
                instance.SushiStateRepository = new SushiStateRepository.Factory().Create();
                instance.AvatarTranslator = new AvatarTranslator();
                instance.SushiStateTranslator = new SushiStateTranslator();
                instance.CustomerModelList = new List<ICustomerModel>();
                instance.OrderableSushiTypeList = new List<SushiType>();
                instance.OrderingSushiTypeList = new List<SushiType>();
                instance.EatSushiSubject = new Subject<int>();
                instance.EatenSushiTypeSubject = new Subject<int>();
            }
        }

        #endregion
    }
}
