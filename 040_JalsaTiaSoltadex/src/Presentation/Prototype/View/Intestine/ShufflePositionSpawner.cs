/*
 * Instantiates each prefab under a distinct, randomly chosen candidate, in the order the Prefabs
 * array lists them, keeping each prefab's local placement.
 */
using System;
using System.Linq;
using ExtraLinq;
using UnityEngine;

namespace JalsaTia.Soltadex.Presentation.Prototype.View.Intestine
{
    /// <summary>
    /// 生成位置のみを自動決定するPrefab Spawner
    /// Prefabsを指定順に置いていく
    /// </summary>
    public class ShufflePositionSpawner : MonoBehaviour
    {
        public RectTransform[] PositionCandidates;
        public RectTransform[] Prefabs;

        private void Start()
        {
            var shuffledPositions = this.PositionCandidates.Shuffle().ToArray();
            // With 5 candidates and 3 prefabs, the three prefabs go to the first three shuffled
            // positions; surplus prefabs or positions get nothing.
            var length = Math.Min(shuffledPositions.Length, Prefabs.Length);

            for (var i = 0; i < length; i++)
            {
                Instantiate(this.Prefabs[i], shuffledPositions[i].transform, false);
            }
        }
    }
}
