/*
 * Scores a malt when it touches a point-receiving collider. On each trigger entry whose collider
 * carries a PointReceiveObject, it finds the Malt on this object or its parents. If that malt's
 * model is marked correct, it adds the model's Point value through the point presenter.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;
using CAFU.Core.Presentation.View;
using CAFU.Domain.Repository;
using CAFU.Point.Presentation.Presenter;
using CAFU.Point.Domain.Repository;
using JalsaTia.Norterel.Presentation.Prototype.View.Common;
using JalsaTia.Norterel.Presentation.Prototype.Presenter.SoybeanScreening;

namespace JalsaTia.Norterel.Presentation.Prototype.View.MaltCatch
{
    /// <summary>
    /// ポイント
    /// </summary>
    public class PointObject : UIBehaviour, IView
    {
        protected override void Start()
        {
            this.OnTriggerEnter2DAsObservable()
                .Select(it => it.GetComponent<PointReceiveObject>())
                .Where(it => it != null)
                .Subscribe(_ => AddPoint())
                .AddTo(this);
        }

        /// <summary>
        /// ポイント加算
        /// </summary>
        private void AddPoint()
        {
            var malt = GetComponentInParent<Malt>();
            var model = malt.Model;
            // Skips a malt that has no model yet; an incorrect malt adds nothing.
            if (model == null) return;
            if (!model.IsCorrect) return;

            this.GetPresenter<IPointPresenter>().AddPoint(model.Point);
        }
    }
}
