/*
 * Spawns soybeans into this rect from the presenter's model flow, one rented instance per model.
 * Each soybean is handed to the base spawner's Dismiss once it signals dismissal.
 * SoybeanSpawnerType picks which of the two feeds in ObserveModelFlow spawns.
 */
using System;
using JalsaTia.Norterel.Application;
using CAFU.Flow.Presentation.Presenter;
using JalsaTia.Norterel.Domain.Model;
using UnityEngine;
using JalsaTia.Norterel.Utility;
using JalsaTia.Norterel.Presentation.Prototype.View.Common;
using UniRx;

namespace JalsaTia.Norterel.Presentation.View.SoybeanScreening
{
    [RequireComponent(typeof(RectTransform))]
    public class SoybeanFlowSpawner : BaseFlowSpawner<Soybean, SoybeanPool, SoybeanModel, IModelFlowPresenter<SoybeanModel>>
    {
        [SerializeField] private SoybeanSpawnerType SoybeanSpawnerType;

        protected override SoybeanPool CreatePool()
        {
            return new SoybeanPool(this.Prefab, transform);
        }

        protected override void Spawn(SoybeanModel model)
        {
            var soybean = Pool.Rent();
            soybean.gameObject.transform.SetRandomPositionByRect(GetComponent<RectTransform>().rect);
            soybean.Initialize(model);
            // Assigned after Initialize. Initialize's handlers only use AudioSource on later drag
            // or dismiss events, so the order is fine.
            soybean.AudioSource = GetComponent<AudioSource>();

            // FirstOrDefault limits each spawn to a single Dismiss, even if the soybean signals
            // again.
            soybean.OnDismissAsObservable
                .TakeUntilDisable(soybean)
                .FirstOrDefault()
                .Subscribe(_ =>
                {
                    Dismiss(soybean);
                })
                .AddTo(this);
        }

        protected override void ObserveModelFlow()
        {
            FlowPresenter.GetModelFlowAsObservable()
                .Where(_ => SoybeanSpawnerType == SoybeanSpawnerType.Random)
                .Take(20)
                .Subscribe(Spawn)
                .AddTo(this);

            // Basic passes at most one model per 0.1 s window and drops the rest. For example,
            // models at 0, 0.05 and 0.12 s spawn at 0 and 0.12 s.
            FlowPresenter.GetModelFlowAsObservable()
                .Where(_ => SoybeanSpawnerType == SoybeanSpawnerType.Basic)
                .ThrottleFirst(TimeSpan.FromSeconds(0.1f))
                .Subscribe(Spawn)
                .AddTo(this);
        }
    }
}
