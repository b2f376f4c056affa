/*
 * Keeps an elapsed-time float, a whole-seconds integer derived from it, and the current star
 * rating, which starts at Star3.
 */
using System;
using JalsaTia.SolnoNex.Domain.Enumerates;
using UniRx;

namespace JalsaTia.SolnoNex.Domain.Model
{
    public class TimerModel : CAFU.Core.Domain.Model.IModel
    {
        public const int FORCE_FAILURE_SECONDS = 180;

        readonly ReactiveProperty<float> timer = new ReactiveProperty<float>();
        readonly ReactiveProperty<int> seconds = new ReactiveProperty<int>();
        readonly ReactiveProperty<StarType> star = new ReactiveProperty<StarType>(StarType.Star3);
        public ReactiveProperty<float> Timer => timer;
        public ReactiveProperty<int> Seconds => seconds;
        public ReactiveProperty<StarType> Star => star;

        public TimerModel()
        {
            // Truncates toward zero, so 2.9 sets 2; the subscription lasts as long as this object
            // and fires once at once with the initial 0.
            Timer.Select(x => (int) x).Subscribe(x => Seconds.Value = x);
        }
    }
}
