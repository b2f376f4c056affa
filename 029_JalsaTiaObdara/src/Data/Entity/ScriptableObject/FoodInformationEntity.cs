/*
 * Layout data for one special-bento food, set in the inspector: its grid type, its size in grid
 * cells, its image size, and two pivots, one for the placed image and one for the trace image.
 */
using System;
using CAFU.Core.Data.Entity;
using static JalsaTia.Obdara.Application.Enumerate.StackSpecialBento;
using UnityEngine;
using UnityEngine.Serialization;

namespace JalsaTia.Obdara.Data.Entity.ScriptableObject
{
    [Serializable]
    public class FoodInformationEntity : IFoodInformationEntity
    {
        [SerializeField]
        private GridType gridType = default;
        /// <summary>
        /// Vector2Int keeps the grid size in whole cells, while the image size and pivots are float
        /// vectors.
        /// </summary>
        [SerializeField]
        private Vector2Int gridSize = default;
        [SerializeField]
        private Vector2 imageSize = default;
        [SerializeField]
        private Vector2 setImagePivot = default;
        [SerializeField]
        private Vector2 traceImagePivot = default;

        public GridType GridType => gridType;
        public Vector2Int GridSize => gridSize;
        public Vector2 ImageSize => imageSize;
        public Vector2 SetImagePivot => setImagePivot;
        public Vector2 TraceImagePivot => traceImagePivot;
    }
}
