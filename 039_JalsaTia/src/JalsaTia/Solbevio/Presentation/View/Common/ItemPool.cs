/*
 * Pools cell components for reuse. When the pool has no spare object, a new one is cloned from the
 * prefab and parented under the transform given at construction.
 */
using System;
using UnityEngine;
using UniRx.Toolkit;
using UnityModule;

namespace JalsaTia.Solbevio.Presentation.View.Common
{
	public class ItemPool<TItemCell> : ObjectPool<TItemCell> where TItemCell : Component
	{
		private TItemCell Prefab;
		private Transform Transform;

		public ItemPool(TItemCell prefab, Transform parent)
		{
			Prefab = prefab;
			Transform = parent;
		}

		protected override TItemCell CreateInstance()
		{
			return UnityEngine.Object.Instantiate(Prefab, Transform);
		}
	}
}
