/*
 * Tracks which choice fills each blank and which blanks accept selection. Each change is published
 * as a new dictionary through a BehaviorSubject, so subscribers get the current map at once. SetUp
 * must run first: it fixes the blank ids, empties every blank and makes all of them selectable.
 * The other methods work on the current maps and emit replacements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;

namespace CAFU.MultiBlankSelection.Domain.UseCase
{
    /// <summary>
    /// Blanks each holding one choice, or -1 while empty; a choice stands in one blank at a time.
    /// Only selectable blanks take a Select; SelectRemainsRandomly fills every empty one.
    /// </summary>
    public class MultiBlankSelectionUseCase : IMultiBlankSelectionUseCase
    {
        private const int Empty = -1;
        private readonly BehaviorSubject<IDictionary<int, int>> blankMap = new BehaviorSubject<IDictionary<int, int>>(new Dictionary<int, int>());
        private readonly BehaviorSubject<IDictionary<int, bool>> selectableMap = new BehaviorSubject<IDictionary<int, bool>>(new Dictionary<int, bool>());
        private IList<int> selectionIds = new int[0];

        public IObservable<IDictionary<int, int>> BlankMapAsObservable => blankMap;

        public IObservable<IDictionary<int, bool>> SelectableMapAsObservable => selectableMap;

        public IObservable<bool> IsAllSelectionFilledAsObservable => blankMap.Select(map => map.Values.All(it => it != Empty));

        public IObservable<bool> GetSelectionFilledAsObservable(int threshouldCount) => blankMap.Select(map => map.Values.Count(it => it != Empty) >= threshouldCount);

        public void SetUp(IList<int> blankIds, IList<int> selectionIds)
        {
            this.selectionIds = selectionIds;
            blankMap.OnNext(blankIds.ToDictionary(it => it, _ => Empty));
            SetSelectable(blankIds);
        }

        public void SetSelectable(IList<int> selectableBlankIds)
        {
            // Keys come from the current blank map, so ids in selectableBlankIds that are not
            // blanks are ignored.
            selectableMap.OnNext(blankMap.Value.Keys.ToDictionary(it => it, selectableBlankIds.Contains));
        }

        public void Select(int blankId, int selecitonId)
        {
            if (!selectableMap.Value.TryGetValue(blankId, out var selectable) || !selectable)
            {
                return;
            }
            // A choice is first cleared from any blank that holds it. For example, with {1:5,
            // 2:-1}, Select(2, 5) gives {1:-1, 2:5}.
            var map = blankMap.Value.ToDictionary(it => it.Key, it => it.Value == selecitonId ? Empty : it.Value);
            map[blankId] = selecitonId;
            blankMap.OnNext(map);
        }

        public void Deselect(int blankId)
        {
            // Deselect skips the selectable check, and an unknown blankId is added to the map as
            // empty.
            var map = new Dictionary<int, int>(blankMap.Value) { [blankId] = Empty };
            blankMap.OnNext(map);
        }

        public void SelectRemainsRandomly()
        {
            var map = new Dictionary<int, int>(blankMap.Value);
            // Choices not already placed are shuffled by random sort keys. There must be at least
            // as many of them as empty blanks, or remains[0] throws.
            var remains = selectionIds.Except(map.Values).OrderBy(_ => UnityEngine.Random.value).ToList();
            foreach (var blankId in map.Keys.Where(it => map[it] == Empty).ToList())
            {
                map[blankId] = remains[0];
                remains.RemoveAt(0);
            }
            blankMap.OnNext(map);
        }

        public void Clear()
        {
            // Selectability is left as it was.
            blankMap.OnNext(blankMap.Value.Keys.ToDictionary(it => it, _ => Empty));
        }
    }
}
