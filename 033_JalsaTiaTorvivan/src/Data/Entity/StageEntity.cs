/*
 * Describes one stage as a Tilemap and a grid size. Both are set through the inspector and exposed
 * read-only.
 */
using System;
using CAFU.Core.Data.Entity;
using UnityEngine;
using UnityEngine.Tilemaps;

namespace JalsaTia.Torvivan.Data.Entity
{
    [Serializable]
    public class StageEntity : IStageEntity
    {
        [SerializeField]
        private Tilemap tilemap;

        
        [SerializeField]
        private Vector2Int size;

        public Tilemap Tilemap => tilemap;

        public Vector2Int Size => size;
    }
}
