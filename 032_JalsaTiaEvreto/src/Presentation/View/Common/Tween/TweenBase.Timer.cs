using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Evreto.Presentation.Presenter.Common;
using UnityEngine;

namespace JalsaTia.Evreto.Presentation.View.Common.Tween
{
    public abstract partial class TweenBase<T>
    {
        /// <summary>
        /// The clock TimerType names: game time, unscaled time, or the scene's game timer (which stands while paused).
        /// </summary>
        private Func<float> GetTimer()
        {
            switch (TimerType)
            {
                case TimerType.UnscaledTime:
                    return () => Time.unscaledTime;
                case TimerType.ITimerPresenter:
                    return this.GetPresenter<ITimerPresenter>().GetTimerValue;
                default:
                    return () => Time.time;
            }
        }
    }
}
