/*
 * The scoring part of a malt. When its trigger meets a collider carrying PointReceiveObject during
 * play, it asks the Malt on itself or a parent to add points.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Norterel.Presentation.Prototype.View.Common;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Norterel.Presentation.View.MaltCatch
{
    public class PointObject : UIBehaviour, IView
    {
        protected override void Start()
        {
            this.OnTriggerEnter2DAsObservable()
                .Where(_ => this.GetPresenter().IsPlaying)
                .Select(it => it.GetComponent<PointReceiveObject>())
                .Where(it => it != null)
                .Subscribe(_ => AddPoint())
                .AddTo(this);
        }

        private void AddPoint()
        {
            var malt = GetComponentInParent<Malt>();
            // Does nothing if no Malt is found up the hierarchy.
            malt?.AddPoint();
        }
    }
}
