/*
 * Pools Malt objects through UniRx's ObjectPool. New instances are cloned from the prefab under
 * the given parent, and the explicit IObjectPool members forward Rent and Return to the base pool,
 * so malts are recycled rather than destroyed.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using UniRx.Toolkit;
using CAFU.Core.Presentation.View;
using CAFU.Domain.Repository;
using CAFU.Flow.Domain.Model;
using CAFU.Flow.Domain.Repository;
using CAFU.Flow.Presentation.Presenter;
using JalsaTia.Norterel.Domain.Model;
using JalsaTia.Norterel.Presentation.Prototype.View.Common;
using JalsaTia.Norterel.Utility;
using JalsaTia.Norterel.Presentation.Prototype.Presenter.MaltCatch;

namespace JalsaTia.Norterel.Presentation.Prototype.View.MaltCatch
{
    /// <summary>
    /// 麦芽プール
    /// </summary>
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
            // worldPositionStays is false, so the clone keeps the prefab's local position,
            // rotation and scale relative to the parent.
            return UnityEngine.Object.Instantiate(prefab, parentTransform, false);
        }

        /// <summary>
        /// This explicit implementation lets callers rent through the interface while keeping the
        /// base pool's reuse logic.
        /// </summary>
        Malt IObjectPool<Malt>.Rent()
        {
            return base.Rent();
        }

        void IObjectPool<Malt>.Return(Malt obj)
        {
            base.Return(obj);
        }
    }
}
