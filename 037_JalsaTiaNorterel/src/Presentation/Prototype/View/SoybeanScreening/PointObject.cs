/*
 * Scores a soybean when it touches a point-receiving collider. On each trigger entry from a
 * collider with a PointReceiveObject, it reads the Soybean on this same object and adds one point
 * through the point presenter if that soybean's model is marked correct.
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

namespace JalsaTia.Norterel.Presentation.Prototype.View.SoybeanScreening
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
            // Unlike the malt version, the Soybean must sit on this object itself, and each
            // correct hit is worth a fixed 1 rather than a value taken from the model.
            var soybean = GetComponent<Soybean>();
            var model = soybean.Model;
            if (model == null) return;
            if (!model.IsCorrect) return;

            this.GetPresenter<IPointPresenter>().AddPoint(1);
        }
    }
}
