/*
 * Turns a summed progress over several items into a fraction. Report stores the sum, and
 * AsObservable divides it by TotalCount and emits nothing while TotalCount is 0 or less;
 * ReactiveProperty replays the latest value to new subscribers and skips repeats of the same
 * value.
 */
using System;
using System.Linq;
using UniRx;

namespace UnityModule.ProjectManagement.Loader
{
    public class TotalProgressNotifier : IProgress<float>
    {
        private int totalCount;

        private readonly ReactiveProperty<float> rpCurrentProgress = new ReactiveProperty<float>();

        public int TotalCount
        {
            get { return totalCount; }
            set { totalCount = value; }
        }

        public void Report(float progress)
        {
            rpCurrentProgress.Value = progress;
        }

        public IObservable<float> AsObservable()
        {
            return rpCurrentProgress
                .Where(_ => TotalCount > 0)
                .Select(x => x / TotalCount);
        }
    }
}
