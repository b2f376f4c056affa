/*
 * Tracks each user's position on a line of squares from 0 up to the goal, and saves and loads
 * those positions through a key-value repository. Each user's position is a reactive property made
 * on first use, so setters, getters and observers of one user all share it. Advance computes a
 * target and may halt it at a stop position, while MoveTo sets a position directly. Save writes
 * every known user's position and the stop positions under one key. Load reads them back after
 * zeroing the users already held.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CAFU.KeyValueStore.Domain.Repository;
using UniRx;

namespace CAFU.LinearMap.Domain.UseCase
{
    /// <summary>
    /// Users' positions on a line of squares from 0 to the goal position.
    /// Positions and stop positions are kept in the repository under one key.
    /// </summary>
    public class LinearMapUseCase : ILinearMapUseCase
    {
        private const string Key = "LinearMap";

        /// <summary>
        /// UserIds and Positions are parallel lists: the user at index i stands on Positions[i].
        /// </summary>
        [Serializable]
        public class LinearMapEntity
        {
            public List<int> UserIds = new List<int>();
            public List<int> Positions = new List<int>();
            public int[] StopPositions = new int[0];
        }

        private readonly int goal;
        private readonly IKeyValueRepository repository;
        /// <summary>
        /// An unknown user reads 0, because Position makes a fresh property for it.
        /// </summary>
        private readonly Dictionary<int, ReactiveProperty<int>> positions = new Dictionary<int, ReactiveProperty<int>>();
        private int[] stopPositions = new int[0];

        public LinearMapUseCase(int goalPosition, IKeyValueRepository repository)
        {
            goal = goalPosition;
            this.repository = repository;
        }

        /// <summary>
        /// Any query or subscription registers the user, so that user is then written by Save.
        /// </summary>
        private ReactiveProperty<int> Position(int userId)
        {
            if (!positions.TryGetValue(userId, out var position))
            {
                positions[userId] = position = new ReactiveProperty<int>();
            }
            return position;
        }

        /// <summary>
        /// Moves on by the steps, no further than the goal, halting on the first stop position passed.
        /// </summary>
        public bool Advance(int userId, int additionalPosition)
        {
            var from = GetStepCount(userId);
            var to = Math.Min(from + additionalPosition, goal);
            // Only stops strictly between from and to count. For example, from 2 with 5 steps,
            // goal 10 and stops {4, 8}: to is 7, the stops in range are {4}, and the user moves to
            // 4. With no stop in range, DefaultIfEmpty yields 7.
            MoveTo(userId, stopPositions.Where(it => it > from && it < to).DefaultIfEmpty(to).Min());
            return IsFinished(userId);
        }

        public void MoveTo(int userId, int position) => Position(userId).Value = position;

        public void SetForceStopPositions(int[] stopPositions) => this.stopPositions = stopPositions;

        public int GetStepCount(int userId) => Position(userId).Value;

        public int GetRemainStepCount(int userId) => goal - GetStepCount(userId);

        public IObservable<int> GetStepCountAsObservable(int userId) => Position(userId);

        public IObservable<int> GetRemainStepCountAsObservable(int userId) => Position(userId).Select(it => goal - it);

        public IObservable<bool> IsFinishedAsObservable(int userId) => Position(userId).Select(it => it >= goal);

        public bool IsFinished(int userId) => GetStepCount(userId) >= goal;

        public void Save()
        {
            // Keys and Values come from the same unchanged dictionary, so they enumerate in
            // matching order and keep the pairs aligned.
            repository.SetEntity(Key, new LinearMapEntity
            {
                UserIds = positions.Keys.ToList(),
                Positions = positions.Values.Select(it => it.Value).ToList(),
                StopPositions = stopPositions,
            });
            repository.Save();
        }

        public void Load()
        {
            repository.Load();
            var entity = repository.GetOrCreateEntity<LinearMapEntity>(Key);
            // Zeroing first means users that are missing from the saved entity end at 0 rather
            // than keeping their old positions.
            Clear();
            for (var i = 0; i < entity.UserIds.Count; i++)
            {
                // Positions must have at least as many entries as UserIds, or this indexing
                // throws.
                MoveTo(entity.UserIds[i], entity.Positions[i]);
            }
            stopPositions = entity.StopPositions;
        }

        public void Clear()
        {
            foreach (var position in positions.Values)
            {
                position.Value = 0;
            }
        }
    }
}
