/*
 * Pools Malt objects on UniRx's ObjectPool. New instances are cloned from the prefab under the
 * given parent, and the IObjectPool<Malt> members pass straight through to the base Rent and
 * Return.
 */
using JalsaTia.Norterel.Presentation.Prototype.View.Common;
using UniRx.Toolkit;
using UnityEngine;

namespace JalsaTia.Norterel.Presentation.View.MaltCatch
{
    public class MaltPool : ObjectPool<Malt>, IObjectPool<Malt>
    {
        private Malt prefab;
        private Transform parentTransform;

        public MaltPool(Malt prefab, Transform parentTransform)
        {
            this.prefab = prefab;
            this.parentTransform = parentTransform;
        }

        protected override Malt CreateInstance()
        {
            // false keeps the prefab's local placement relative to the parent instead of its world
            // placement.
            return Object.Instantiate(prefab, parentTransform, false);
        }

        Malt IObjectPool<Malt>.Rent()
        {
            return Rent();
        }

        void IObjectPool<Malt>.Return(Malt obj)
        {
            Return(obj);
        }
    }
}
