/*
 * Meets the pool interface for soybeans without reusing any objects. Rent always clones a new
 * soybean from the prefab under the given parent, and Return destroys the object it receives.
 * Callers that use these public methods never touch the inherited pool storage.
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
using JalsaTia.Norterel.Presentation.Prototype.Presenter.SoybeanScreening;

namespace JalsaTia.Norterel.Presentation.Prototype.View.SoybeanScreening
{
    /// <summary>
    /// 大豆プール
    /// </summary>
    public class SoybeanPool : ObjectPool<Soybean>, IObjectPool<Soybean>
    {
        private Soybean prefab;

        private Transform parentTransform;

        public SoybeanPool(Soybean prefab, Transform parentTransform)
        {
            this.prefab = prefab;
            this.parentTransform = parentTransform;
        }

        protected override Soybean CreateInstance()
        {
            // worldPositionStays is false, so the clone keeps the prefab's local position,
            // rotation and scale under the parent.
            return UnityEngine.Object.Instantiate(prefab, parentTransform, false);
        }

        public Soybean Rent()
        {
            return CreateInstance();
        }

        public void Return(Soybean soybean)
        {
            // Destroys the whole GameObject along with all its components; Unity carries this out
            // at the end of the current frame.
            UnityEngine.Object.Destroy(soybean.gameObject);
        }
    }
}
