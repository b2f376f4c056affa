/*
 * Holds the shared reactive state of the fruit-dropping step. It tracks, per person, whether each
 * of two fruit slots has been dropped and where that person's bowl sits. It also tracks, per fruit
 * type, whether that fruit is falling, and keeps a list of spawned fruit paired with their
 * transforms. Each getter returns the field's own instance, so callers edit and subscribe to one
 * shared state rather than to copies. The falling-fruit dictionary starts empty, so a fruit type
 * must be added before it can be looked up.
 */
using System.Collections.Generic;
using JalsaTia.SolnoNex.Domain.Enumerates;
using UnityEngine;

namespace JalsaTia.SolnoNex.Domain.Model
{
    public class DropFruitModel : CAFU.Core.Domain.Model.IModel
    {
        /// <summary>
        /// Pairs a fruit model with the RectTransform it was spawned on, so both can be found from
        /// one list entry.
        /// </summary>
        public struct SpawnInformation
        {
            public SpawnInformation(IFruitModel fruitModel, RectTransform rectTransform)
            {
                FruitModel = fruitModel;
                RectTransform = rectTransform;
            }

            public IFruitModel FruitModel { get; }
            public RectTransform RectTransform { get; }
        }

        /// <summary>
        /// Every person starts with both slots false; looking up a PersonType or FruitIndex that
        /// has no entry throws KeyNotFoundException.
        /// </summary>
        readonly Dictionary<PersonType, Dictionary<FruitIndex, UniRx.ReactiveProperty<bool>>> droppedFruitState = new Dictionary<PersonType, Dictionary<FruitIndex, UniRx.ReactiveProperty<bool>>>
        {
            {PersonType.Father, new Dictionary<FruitIndex, UniRx.ReactiveProperty<bool>>
            {
                {FruitIndex.First, new UniRx.ReactiveProperty<bool>(false)},
                {FruitIndex.Second, new UniRx.ReactiveProperty<bool>(false)}
            }},
            {PersonType.Mother, new Dictionary<FruitIndex, UniRx.ReactiveProperty<bool>>
            {
                {FruitIndex.First, new UniRx.ReactiveProperty<bool>(false)},
                {FruitIndex.Second, new UniRx.ReactiveProperty<bool>(false)}
            }},
            {PersonType.Brother, new Dictionary<FruitIndex, UniRx.ReactiveProperty<bool>>
            {
                {FruitIndex.First, new UniRx.ReactiveProperty<bool>(false)},
                {FruitIndex.Second, new UniRx.ReactiveProperty<bool>(false)}
            }}
        };
        /// <summary>
        /// Each person starts in a different bowl position: Father Left, Mother Center, Brother
        /// Right.
        /// </summary>
        readonly Dictionary<PersonType, UniRx.ReactiveProperty<BowlPosition>> currentBowlPosition = new Dictionary<PersonType, UniRx.ReactiveProperty<BowlPosition>>
        {
            {PersonType.Father, new UniRx.ReactiveProperty<BowlPosition>(BowlPosition.Left)},
            {PersonType.Mother, new UniRx.ReactiveProperty<BowlPosition>(BowlPosition.Center)},
            {PersonType.Brother, new UniRx.ReactiveProperty<BowlPosition>(BowlPosition.Right)}
        };
        readonly Dictionary<FruitType, UniRx.ReactiveProperty<bool>> droppingFruitState = new Dictionary<FruitType, UniRx.ReactiveProperty<bool>>();

        /// <summary>
        /// Grows as fruit is spawned; nothing in this class clears it.
        /// </summary>
        readonly List<SpawnInformation> spawnInformationList = new List<SpawnInformation>();

        public Dictionary<PersonType, Dictionary<FruitIndex, UniRx.ReactiveProperty<bool>>> DroppedFruitState => droppedFruitState;

        public Dictionary<PersonType, UniRx.ReactiveProperty<BowlPosition>> CurrentBowlPosition => currentBowlPosition;

        public Dictionary<FruitType, UniRx.ReactiveProperty<bool>> DroppingFruitState => droppingFruitState;

        public List<SpawnInformation> SpawnInformationList => spawnInformationList;
    }
}
