/*
 * Stops the stopwatch through its presenter when the point value observed from the point presenter
 * reaches MaxPoint.
 */
using CAFU.Core.Presentation.View;
using CAFU.Point.Presentation.Presenter;
using CAFU.Stopwatch.Presentation.View;
using UniRx;
using UnityEngine;

namespace JalsaTia.Soltadex.Presentation.Prototype.Presenter.View.Intestine
{
    /// <summary>
    /// ポイントが一定以上になったときにストップウォッチを停止
    /// </summary>
    public class StopStopwatchIfPointsFilled : MonoBehaviour, IView
    {
        public int MaxPoint; 

        private void Start()
        {
            // Every emitted value at or above MaxPoint calls Stop, so StopStopwatch can be called
            // more than once; AddTo ties the subscription to this component.
            this.GetPresenter<IPointPresenter>().GetPointAsObservable()
                .Where(it => it >= this.MaxPoint)
                .Subscribe(_ => this.Stop())
                .AddTo(this);
        }

        private void Stop()
        {
            this.GetPresenter<IStopwatchPresenter>().StopStopwatch();
        }
    }
}
