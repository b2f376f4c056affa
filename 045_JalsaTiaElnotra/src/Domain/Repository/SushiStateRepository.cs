/*
 * Builds sushi state entities: a sushi type, an eatable flag, and one sprite for each of the Raw,
 * Fillet, Topping and Plate states. The sprites are read from four separate scene image stores,
 * and the flag from an eatable store. The factory's Initialize must run first. It sets all five
 * stores and fills SushiTypeList with every SushiType value, in enum order. Callers can ask for a
 * given type, for a random pick from their own list, or for a random type that matches an eatable
 * flag and is not in an exclusion list. Every path ends in the same four-entry sprite dictionary.
 */
using CAFU.Core.Domain.Repository;
using JetBrains.Annotations;
using JalsaTia.Elnotra.Data.DataStore;
using JalsaTia.Elnotra.Data.DataStore.Scene;
using JalsaTia.Elnotra.Data.Entity;
using JalsaTia.Elnotra.Domain.Enumerates;
using Jalsatia.Elnotra.UnityModule;
using System.Collections.Generic;
using System.Linq;

namespace JalsaTia.Elnotra.Domain.Repository
{
    public class SushiStateRepository : IRepository
    {
        public class Factory : DefaultRepositoryFactory<SushiStateRepository>
        {
            protected override void Initialize([NotNull] SushiStateRepository instance)
            {
                base.Initialize(instance);

                // DataStore取得
                instance.SushiEatableDataStore = DataStoreFactory.CreateEatable();
                instance.SushiStateRawImageDataStore = DataStoreFactory.CreateRaw();
                instance.SushiStateFilletImageDataStore = DataStoreFactory.CreateFillet();
                instance.SushiStateToppingImageDataStore = DataStoreFactory.CreateTopping();
                instance.SushiStatePlateImageDataStore = DataStoreFactory.CreatePlate();

                // List
                instance.SushiTypeList = System.Enum
                        .GetValues(typeof(SushiType))
                        .Cast<SushiType>()
                        .ToList();
            }
        }

        /// <summary>
        /// Takes the eatable flag from the eatable data store. The other overload uses the caller's
        /// flag instead.
        /// </summary>
        public ISushiStateEntity GetSushiStateEntity(SushiType sushiType)
        {
            return new SushiStateEntity(
                    sushiType: sushiType
                  , eatable: SushiEatableDataStore.GetSushiEatable(sushiType)
                  , sushiStateDictionary: new Dictionary<SushiState, UnityEngine.Sprite>() {
                        { SushiState.Raw, SushiStateRawImageDataStore.GetSushiStateRawImage(sushiType) },
                        { SushiState.Fillet, SushiStateFilletImageDataStore.GetSushiStateFilletImage(sushiType) },
                        { SushiState.Topping, SushiStateToppingImageDataStore.GetSushiStateToppingImage(sushiType) },
                        { SushiState.Plate, SushiStatePlateImageDataStore.GetSushiStatePlateImage(sushiType) }
                    }
            );
        }

        /// <summary>
        /// Picks a random type from the caller's list rather than from SushiTypeList. It marks the
        /// result eatable without asking the eatable store, so the caller's list decides what
        /// counts as eatable here.
        /// </summary>
        public ISushiStateEntity SampleEatableSushiStateEntity(List<SushiType> eatableSushiTypeList)
        {
            // GetRandom is an extension from UnityModule applied to the caller's list.
            SushiType sushiType = eatableSushiTypeList.GetRandom();

            return new SushiStateEntity(
                    sushiType: sushiType
                  , eatable: true
                  , sushiStateDictionary: new Dictionary<SushiState, UnityEngine.Sprite>() {
                        { SushiState.Raw, SushiStateRawImageDataStore.GetSushiStateRawImage(sushiType) },
                        { SushiState.Fillet, SushiStateFilletImageDataStore.GetSushiStateFilletImage(sushiType) },
                        { SushiState.Topping, SushiStateToppingImageDataStore.GetSushiStateToppingImage(sushiType) },
                        { SushiState.Plate, SushiStatePlateImageDataStore.GetSushiStatePlateImage(sushiType) }
                    }
            );
        }

        /// <summary>
        /// Draws a random type from all SushiType values and retries by calling itself until one
        /// passes both checks. A null exclude list means nothing is excluded, because ?. gives null
        /// and null == true is false.
        /// </summary>
        public ISushiStateEntity GetSushiStateEntityUniquely(List<SushiType> excludeSushiTypeList = null, bool eatable = true)
        {
            // Draws from SushiTypeList, filled in Initialize, so every enum value can come up on
            // each attempt.
            SushiType sushiType = SushiTypeList.GetRandom();

            // すでに取得済みか、寿司の可否が異なるのなら、再度ランダム取得
            if (SushiEatableDataStore.GetSushiEatable(sushiType) != eatable || excludeSushiTypeList?.Contains(sushiType) == true)
            {
                // Example with eatable false and exclude [A]. Drawing A is rejected as excluded.
                // Drawing B, which the store marks eatable, is rejected as a mismatch. Drawing C,
                // which the store marks not eatable, is returned.
                return GetSushiStateEntityUniquely(excludeSushiTypeList, eatable);
            }

            // 条件にあった寿司情報が得られたら、そのまま返す
            return GetSushiStateEntity(sushiType, eatable);
        }

        /// <summary>
        /// 食べるか／食べないかを指定して、寿司の状態を取得するメソッド
        /// </summary>
        public ISushiStateEntity GetSushiStateEntity(SushiType sushiType, bool eatable)
        {
            // Uses the eatable argument as given, not the store's value. When reached from
            // GetSushiStateEntityUniquely, the two agree, because the type was filtered on that
            // store value.
            return new SushiStateEntity(
                    sushiType: sushiType
                    , eatable: eatable
                    , sushiStateDictionary: new Dictionary<SushiState, UnityEngine.Sprite>() {
                        { SushiState.Raw, SushiStateRawImageDataStore.GetSushiStateRawImage(sushiType) },
                        { SushiState.Fillet, SushiStateFilletImageDataStore.GetSushiStateFilletImage(sushiType) },
                        { SushiState.Topping, SushiStateToppingImageDataStore.GetSushiStateToppingImage(sushiType) },
                        { SushiState.Plate, SushiStatePlateImageDataStore.GetSushiStatePlateImage(sushiType) }
                    }
            );
        }

        [NotNull]
        private ISushiEatableDataStore SushiEatableDataStore { get; set; }

        [NotNull]
        private ISushiStateRawImageDataStore SushiStateRawImageDataStore { get; set; }

        [NotNull]
        private ISushiStateFilletImageDataStore SushiStateFilletImageDataStore { get; set; }

        [NotNull]
        private ISushiStateToppingImageDataStore SushiStateToppingImageDataStore { get; set; }

        [NotNull]
        private ISushiStatePlateImageDataStore SushiStatePlateImageDataStore { get; set; }

        /// <summary>
        /// All SushiType values in declaration order, built once in Initialize. It is the pool
        /// GetSushiStateEntityUniquely draws from.
        /// </summary>
        [NotNull]
        private List<SushiType> SushiTypeList { get; set; }

        /// <summary>
        /// Each method returns the static Instance of the matching scene data store. Initialize
        /// calls all five.
        /// </summary>
        private static class DataStoreFactory
        {
            [NotNull]
            [Pure]
            public static ISushiEatableDataStore CreateEatable()
            {
                return Data.DataStore.Scene.SushiEatableDataStore.Instance;
            }

            [NotNull]
            [Pure]
            public static ISushiStateRawImageDataStore CreateRaw()
            {
                return Data.DataStore.Scene.SushiStateRawImageDataStore.Instance;
            }

            [NotNull]
            [Pure]
            public static ISushiStateFilletImageDataStore CreateFillet()
            {
                return Data.DataStore.Scene.SushiStateFilletImageDataStore.Instance;
            }

            [NotNull]
            [Pure]
            public static ISushiStateToppingImageDataStore CreateTopping()
            {
                return Data.DataStore.Scene.SushiStateToppingImageDataStore.Instance;
            }

            [NotNull]
            [Pure]
            public static ISushiStatePlateImageDataStore CreatePlate()
            {
                return Data.DataStore.Scene.SushiStatePlateImageDataStore.Instance;
            }
        }
    }
}
