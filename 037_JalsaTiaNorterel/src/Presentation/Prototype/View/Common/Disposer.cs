/*
 * Dismisses objects that enter this trigger. For each 2D trigger entry, it looks for an
 * ObjectDisposable on the entering collider's GameObject, skips objects that have none, and calls
 * Dismiss on the rest. Any cleanup is left to whoever subscribes to that object's dismiss stream.
 * The subscription lasts as long as this component.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using UniRx.Toolkit;
using CAFU.Core.Presentation.View;
using CAFU.Domain.Repository;
using CAFU.Point.Presentation.Presenter;
using CAFU.Point.Domain.Repository;
using CAFU.Flow.Application.UseCase;
using CAFU.Flow.Domain.Model;
using CAFU.Flow.Domain.Repository;
using CAFU.Flow.Presentation.Presenter;
using JalsaTia.Norterel.Domain.Model;
using JalsaTia.Norterel.Utility;
using JalsaTia.Norterel.Presentation.Prototype.Presenter.SoybeanScreening;

namespace JalsaTia.Norterel.Presentation.Prototype.View.Common
{
    ///
    /// 反射オブジェクトを破棄
    ///
    [RequireComponent(typeof(Collider2D))]
    public class Disposer : UIBehaviour, IView
    {
        protected override void Start()
        {
            this.OnTriggerEnter2DAsObservable()
                .Select(it => it.gameObject.GetComponent<ObjectDisposable>())
                .Where(it => it != null)
                .Subscribe(it =>
                {
                    // This disposer's own GameObject is passed as the hit object, so subscribers
                    // can tell what struck them.
                    it.Dismiss(gameObject);
                })
                .AddTo(this);
        }
    }
}
