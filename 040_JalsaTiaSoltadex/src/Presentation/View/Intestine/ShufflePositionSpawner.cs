/*
 * Spawns each prefab under a randomly chosen candidate slot, using no slot twice.
 */
using ExtraLinq;
using System;
using System.Linq;
using UnityEngine;

namespace JalsaTia.Soltadex.Presentation.View.Intestine
{
    public class ShufflePositionSpawner : MonoBehaviour
    {
        public RectTransform[] PositionCandidates;
        public RectTransform[] Prefabs;

        void Start()
        {
            var candidates = PositionCandidates.Shuffle().ToArray();

            // Extra slots or extra prefabs are ignored: 5 slots and 3 prefabs spawn 3 objects.
            var spawnCount = Math.Min(candidates.Length, Prefabs.Length);
            for (var i = 0; i < spawnCount; i++)
            {
                var prefab = Prefabs[i];
                var position = candidates[i];

                // Passing false keeps the prefab's local position relative to the slot.
                Instantiate(prefab, position.transform, false);
            }
        }
    }
}
