/*
 * Builds cloud instances for the UniRx object pool by cloning a prefab under a parent transform.
 */
using UniRx.Toolkit;
using UnityEngine;

namespace JalsaTia.Top.Presentation.View.Main
{
    public class CloudPool: ObjectPool<Cloud>
    {
        public Cloud Prefab { private get; set; }
        public Transform Parent { private get; set; }

        public Vector2 ParentSize { get; set; }

        public bool Preloading { get; set; }

        /// <summary>
        /// Prefab and Parent must be set before the first instance is created.
        /// </summary>
        protected override Cloud CreateInstance() => Object.Instantiate(Prefab, Parent);
    }
}
