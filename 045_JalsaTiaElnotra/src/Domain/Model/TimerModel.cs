/*
 * Exposes a reactive float timer whose initial value is REMAIN_MILLISECONDS, so subscribers are
 * notified each time it changes.
 */
using CAFU.Core.Domain.Model;
using UniRx;

namespace JalsaTia.Elnotra.Domain.Model
{
    public class TimerModel : IModel
    {
        public const float REMAIN_MILLISECONDS = 90000f;

        public FloatReactiveProperty Timer => timer;

        private readonly FloatReactiveProperty timer = new FloatReactiveProperty(REMAIN_MILLISECONDS);
    }
}
