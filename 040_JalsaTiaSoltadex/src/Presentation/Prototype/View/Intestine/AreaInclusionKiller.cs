/*
 * Periodically kills IKillable objects whose 2D bounds lie fully inside the Area collider.
 * Trigger-stay events are filtered, gathered into batches of WaitForKill seconds, de-duplicated
 * within each batch and checked for containment again. The survivors go to Kill, which uses
 * KilledMap, keyed by instance ID, so each object's Kill runs at most once for this component.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Presentation.View;
using ExtraCollection;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using JalsaTia.Soltadex.Util;

namespace JalsaTia.Soltadex.Presentation.Prototype.View.Intestine
{
    /// <summary>
    /// エリアに含まれたキルオブジェクトを一通りキルしていく
    /// フレームごとに毎回Killする必要はないので、たまに
    /// </summary>
    public class AreaInclusionKiller : UIBehaviour, IView
    {
        /// <summary>キルを判定するタイミング（キルを試みる間隔）</summary>
        public float WaitForKill = 0.5f;

        public RectTransform RectTransform;

        public Collider2D Area;

        /// <summary>キル済みのもののIDマップ</summary>
        private IDictionary<int, bool> KilledMap = new Dictionary<int, bool>();

        /// <summary>
        /// WaitForKill is read once here, so changing it after Start does not change the batch
        /// length; Distinct removes the repeated stay events one collider produces within a single
        /// batch.
        /// </summary>
        protected override void Start()
        {
            base.Start();

            // Buffer collects the stay events of every WaitForKill seconds, each object is taken once,
            // and inclusion is then checked again.
            this.Area.OnTriggerStay2DAsObservable()
                .Where(it => it.gameObject.GetComponent<IKillable>() != null)
                .Where(it => this.Area.bounds.IncludesBounds2D(it.bounds)) // 侵入時はまだエリア外の可能性がある
                .Buffer(TimeSpan.FromSeconds(this.WaitForKill)) // エリア内に入った初回にそのフレームの情報しかないので、まだ動いている可能性がある
                .SelectMany(it => it.Distinct())
                .Where(it => this.Area.bounds.IncludesBounds2D(it.bounds))
                .Select(it => it.gameObject.GetComponent<IKillable>())
                .Subscribe(this.Kill)
                .AddTo(this);

            this.RectTransform.OnMouseButtonPositionOnScreenSpaceCamera(
                this.GetComponent<RectTransform>(),
                Camera.main)
                .Subscribe(position => { })
                .AddTo(this);
        }

        /// <summary>
        /// An object that stays in the area over several batches reaches this method each time, but
        /// only the first call, when no true is stored for its ID, runs Kill.
        /// </summary>
        private void Kill(IKillable killedObject)
        {
            var instanceID = killedObject.gameObject.GetInstanceID();

            if (this.KilledMap.GetOrDefault(instanceID))
            {
                return;
            }

            // The ID is recorded before Kill is called, so any later arrival of the same instance
            // returns early.
            this.KilledMap[instanceID] = true;
            killedObject.Kill();
        }
    }
}
