/*
 * Ends the timing once the points are filled and stores the result. A point value of 8 or more
 * stops the stopwatch. The stopped time the stopwatch reports is floored to whole seconds, logged,
 * and saved as the score through the intestine presenter.
 */
using System;
using CAFU.Core.Presentation.View;
using CAFU.Point.Presentation.Presenter;
using CAFU.Stopwatch.Presentation.View;
using UniRx;
using UnityEngine;

namespace JalsaTia.Soltadex.Presentation.Presenter.View.Intestine
{
    public class StopStopwatchIfPointsFilled : MonoBehaviour, IView
    {
        void Start()
        {
            this.GetPresenter<IPointPresenter>().GetPointAsObservable()
                .Where(it =>
                    {
                        return it >= 8;
                    })
                .Subscribe(t =>
                    {
                        Stop();
                    })
                .AddTo(this);

            this.GetPresenter<IStopwatchPresenter>().GetStoppedTimeAsObservable()
                .Select(Mathf.FloorToInt)
                .Subscribe(t =>
                    {
                        Debug.Log(t);
                        this.GetPresenter<IntestinePresenter>().SaveScore(t);
                    })
                .AddTo(this);
        }

        private void Stop()
        {
            this.GetPresenter<IStopwatchPresenter>().StopStopwatch();
        }
    }
}
