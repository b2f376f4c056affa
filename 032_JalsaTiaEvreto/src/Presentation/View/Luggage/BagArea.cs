/*
 * Spawns bags on a timer once the tutorial scene has been unloaded. From then on, each Run state
 * starts a repeating timer that adds a randomly chosen bag as a child, and each Pause state
 * disposes that timer.
 */
using System;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;
using JalsaTia.Evreto.Application.Enumerate;
using JalsaTia.Evreto.Domain;
using JalsaTia.Evreto.Domain.Model;
using JalsaTia.Evreto.Presentation.Presenter;

namespace JalsaTia.Evreto.Presentation.View.Luggage
{
    /// <summary>
    /// カバンエリアのView。
    /// </summary>
    public class BagArea : UIBehaviour, IView
    {
        private IDisposable disposableInterval;

        protected override void Start()
        {
            // チュートリアル画面が閉じられたら開始する
            ViewExtension.GetPresenter(this)
                .OnUnloadTutorialSceneAsObservable()
                .Take(1)
                .Subscribe(_ => OnStart())
                .AddTo(this);
        }

        /// <summary>
        /// 始動。
        /// </summary>
        private void OnStart()
        {
            // カバン生成を開始する
            ViewExtension.GetPresenter(this)
                .OnChangeGameStateAsObservable()
                .Where(x => x == GameStateType.Run)
                .Subscribe(_ => GenerateBags())
                .AddTo(this);

            ViewExtension.GetPresenter(this)
                .OnChangeGameStateAsObservable()
                .Where(x => x == GameStateType.Pause)
                .Subscribe(_ => disposableInterval.Dispose())
                .AddTo(this);
        }

        /// <summary>
        /// 一定間隔でカバンを生成する。
        /// </summary>
        private void GenerateBags()
        {
            // The first tick comes after BAG_SPAN_TIME seconds, then one every BAG_SPAN_TIME
            // seconds. Ticks during a pause are skipped, and a new timer started on resume waits a
            // full span again.
            disposableInterval = Observable.Timer(TimeSpan.FromSeconds(Constants.BAG_SPAN_TIME), TimeSpan.FromSeconds(Constants.BAG_SPAN_TIME))
                .Where(x => !ViewExtension.GetPresenter(this).IsPause())
                .Subscribe(_ => AddBag())
                .AddTo(this);
        }

        private void AddBag()
        {
            var model = ViewExtension.GetPresenter(this).GetBagModelRandomly();
            // Instantiates the model's prefab under this area and passes the model to the new Bag
            // view.
            CAFU.Core.Presentation.View.ViewExtension.AddChildView<Bag, IBagModel>(transform, model.Prefab, model);
        }
    }
}
