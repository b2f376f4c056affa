/*
 * Shows the first gas tank's marker when the view starts. It switches the marker to its idle state
 * once the presenter reports that the finish sequence is beginning.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.PunctualBand.Presentation.Presenter;
using UniRx;
using UnityEngine;

namespace JalsaTia.Renbevia.Presentation.View.TransportGas
{
    /// <summary>
    /// ガスタンクの一つ目の名前表示のビュー
    /// </summary>
    public class MarkerGasOne : MonoBehaviour, IMarkerGasOneView
    {
        private void Start()
        {
            // マーカ表示
            this.Show();

            // フィニッシュ演出開始でマーカ表示を終了
            this.GetPresenter()
                .OnBeginFinishAsObservable()
                .Subscribe(_ => this.Idle())
                .AddTo(this);
        }
    }
}
