/*
 * Base for views that turn each model from a presenter's model flow into a pooled object. Start
 * registers the Collider2D event activation handler, builds the pool through the subclass's
 * CreatePool, and only then subscribes Spawn to the flow, so Spawn can rely on Pool. Subclasses
 * supply the pool and Spawn. Dismiss hands objects back to the pool and hides them.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;
using JalsaTia.Norterel.Presentation.Prototype.Presenter.MaltCatch;
using JalsaTia.Norterel.Presentation.Prototype.View.MaltCatch;
using CAFU.Flow.Presentation.Presenter;
using UniRx;
using CAFU.Core.Domain.Model;
using JalsaTia.Norterel.Domain.Model;
using JalsaTia.Norterel.Core;
using UnityModule;

namespace JalsaTia.Norterel.Presentation.Prototype.View.Common
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class BaseFlowSpawner<TObject, TObjectPool, TModel, TFlowPresenter> : UIBehaviour, IView
    where TObject : Component
    where TObjectPool : IObjectPool<TObject>
    where TModel : IModel
    where TFlowPresenter : IModelFlowPresenter<TModel>
    {
        // フローに乗せるオブジェクト
        public TObject Prefab;
        
        // オブジェクト再使用用プール
        protected TObjectPool Pool;
        protected abstract TObjectPool CreatePool();
        protected abstract void Spawn(TModel model);

        /// <summary>
        /// Resolved through GetPresenter on every access; the view caches no presenter reference.
        /// </summary>
        protected TFlowPresenter FlowPresenter
        {
            get { return this.GetPresenter<TFlowPresenter>(); }
        }

        protected override void Start()
        {
            this.RegisterEventActivationHandler<Collider2D>(true);
            Pool = CreatePool();

            // Model
            ObserveModelFlow();
        }

        /// <summary>
        /// Virtual, so subclasses can replace how the flow is consumed. AddTo ties the subscription
        /// to this component's lifetime.
        /// </summary>
        protected virtual void ObserveModelFlow()
        {
            FlowPresenter.GetModelFlowAsObservable()
                .Subscribe(Spawn)
                .AddTo(this);
        }

        private void Cleanup()
        {
            var comp = GetComponentsInChildren<TObject>();
            foreach (var obj in comp) {
                Dismiss(obj);
            }
        }

        // オブジェクト
        protected void Dismiss(TObject obj)
        {
            // 非表示にしてプールに戻す
            Pool.Return(obj);
            obj.gameObject.SetActive(false);
        }
    }
}
