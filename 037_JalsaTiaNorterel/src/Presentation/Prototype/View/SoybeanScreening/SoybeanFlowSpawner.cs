/*
 * Places each soybean model that the flow presenter produces. It rents a Soybean from a
 * SoybeanPool parented to this transform and moves it to a random spot inside this RectTransform.
 * It then initializes the soybean and hands it to the base Dismiss once the soybean reports a
 * dismissal.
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
using JalsaTia.Norterel.Presentation.Prototype.Presenter.SoybeanScreening;

namespace JalsaTia.Norterel.Presentation.Prototype.View.SoybeanScreening
{
    /// <summary>
    /// 大豆スポーン
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public class SoybeanFlowSpawner : BaseFlowSpawner<Soybean, SoybeanPool, SoybeanModel, IModelFlowPresenter<SoybeanModel>>
    {
        protected override SoybeanPool CreatePool()
        {
            return new SoybeanPool(Prefab, transform);
        }

        protected override void Spawn(SoybeanModel model)
        {
            Soybean freeObject = Pool.Rent();

            // Canvasの描画エリアに移動する
            freeObject.gameObject.transform.SetRandomPositionByRect(GetComponent<RectTransform>().rect);

            freeObject.Initialize(model);

            // 自動破棄
            freeObject.OnDismissAsObservable
                .TakeUntilDisable(freeObject)
                .FirstOrDefault()
                .Subscribe(_ =>
                {
                    // FirstOrDefault completes after the first notification, so Dismiss runs at
                    // most once per soybean. If the soybean is disabled before any dismissal,
                    // FirstOrDefault emits the default value on completion, and Dismiss still
                    // runs.
                    Dismiss(freeObject);
                })
                .AddTo(this);
        }
    }
}
