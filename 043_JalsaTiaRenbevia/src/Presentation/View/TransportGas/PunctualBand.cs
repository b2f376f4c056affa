/*
 * Extends the common band view with this scene's triggers. The start sequence plays when the
 * tutorial unloads, and the finish sequence plays either when all houses are correct or when the
 * stopwatch reaches its maximum time.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.PunctualBand.Presentation.Presenter;
using JalsaTia.Renbevia.Presentation.Presenter;
using UniRx;
using UnityEngine;

namespace JalsaTia.Renbevia.Presentation.View.TransportGas
{
    /// <summary>
    ///     帯演出制御を提供するビュー。
    /// </summary>
    public class PunctualBand : JalsaTia.Common.PunctualBand.Presentation.View.PunctualBand.PunctualBand
    {
        protected override void Start()
        {
            // Keeps the base class's start-up ahead of this scene's subscriptions.
            base.Start();
            // チュートリアルのアンロード時に、スタート演出を開始する
            this.GetPresenter()
                .OnUnloadTutorialAsObsevable()
                .Subscribe(_ => ShowStart())
                .AddTo(this);

            // 家のエリアの家が全部正解したときにフィニッシュ演出を開始する
            this.GetPresenter()
                .OnAllHouseCorrectAsObservable()
                .Subscribe(_ => ShowFinish())
                .AddTo(this);
            
            // ゲーム終了時にフィニッシュ演出を開始する
            IMashButtonStopWatchPresenterExtension.OnReachMaxCountTimeAsObservable(this.GetPresenter())
                .Subscribe(_ => ForceEndGame());
        }

        /// <summary>
        /// Supplies the base class with this scene's presenter.
        /// </summary>
        protected override IPunctualBandPresenter ResolvePresenter() => this.GetPresenter();

        /// <summary>
        ///     ゲーム終了時エンドゲーム
        /// </summary>
        private void ForceEndGame()
        {
            // EndGame runs before ShowFinish, so the presenter is told the game is over before the
            // finish sequence starts.
            this.GetPresenter().EndGame();
            ShowFinish();
        }
    }
}
