/*
 * Spawns flight-screen clouds. Every 1.5 seconds a timer with a random 0 to 1.5 second delay
 * starts, and each timer creates one Cloud child from the presenter's model. The gap between two
 * clouds can therefore be anywhere from 0 to 3 seconds.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Evreto.Domain.Model;
using JalsaTia.Evreto.Presentation.Presenter;
using System;
using UniRx;
using UnityEngine;

namespace JalsaTia.Evreto.Presentation.View.Flight
{
    /// <summary>
    /// 雲のView.
    /// </summary>
    public class Clouds : MonoBehaviour, IView
    {
        /// <summary>
        /// 描画開始時の処理.
        /// </summary>
        private void Start()
        {
            // 1.5秒毎に0~1.5秒の範囲のランダムな時間で雲を生成する
            Observable.Interval(TimeSpan.FromSeconds(1.5))
                .SelectMany(_ => Observable.Timer(TimeSpan.FromSeconds(UnityEngine.Random.Range(0f, 1.5f))))
                .Subscribe(_ => CreateCroud())
                .AddTo(this);
        }

        /// <summary>
        /// 雲を生成する.
        /// </summary>
        private void CreateCroud()
        {
            var data = this.GetPresenter().GetCloudModel();
            this.AddChildView<Cloud, ICloudModel>(transform, data.Cloud, data);
        }
    }
}
