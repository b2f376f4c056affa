/*
 * Places each malt model that the flow presenter produces. It rents a Malt from a MaltPool
 * parented to this transform and moves it to a random position inside this RectTransform. It then
 * initializes the malt and hands it to the base Dismiss whenever the malt reports a dismissal.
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
using CAFU.Flow.Application.UseCase;
using CAFU.Flow.Domain.Model;
using CAFU.Flow.Domain.Repository;
using CAFU.Flow.Presentation.Presenter;
using JalsaTia.Norterel.Domain.Model;
using JalsaTia.Norterel.Utility;
using JalsaTia.Norterel.Presentation.Prototype.View.Common;
using JalsaTia.Norterel.Presentation.Prototype.Presenter.MaltCatch;

namespace JalsaTia.Norterel.Presentation.Prototype.View.MaltCatch
{
    /// <summary>
    /// 麦芽スポーン
    /// </summary>
    public class MaltFlowSpawner : BaseFlowSpawner<Malt, MaltPool, MaltModel, IModelFlowPresenter<MaltModel>>
    {
        protected override MaltPool CreatePool()
        {
            return new MaltPool(Prefab, transform);
        }

        protected override void Spawn(MaltModel model)
        {
            Malt freeObject = Pool.Rent();

            // Canvasの描画エリアに移動する
            freeObject.gameObject.transform.SetRandomPositionByRect(GetComponent<RectTransform>().rect);

            // Position is set before Initialize, which is the step that activates the object.
            freeObject.Initialize(model);

            // 自動破棄
            freeObject.OnDismissAsObservable
                .TakeUntilDisable(freeObject)
                .Subscribe(_ =>
                {
                    // TakeUntilDisable ends this subscription once the malt is disabled, so a
                    // rented object does not keep handlers from earlier spawns. The subscription
                    // is also tied to the spawner's lifetime.
                    Dismiss(freeObject);
                })
                .AddTo(this);
        }
    }
}
