/*
 * Per-star tap counter: the use case increments ClickCount on each tap and watches it to decide
 * success or failure.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Common.ParentalGate.Domain.Enumerates;
using UniRx;

namespace JalsaTia.Common.ParentalGate.Domain.Model
{
    public class StarStateModel : IStarStateModel
    {
        public StarStateModel(StarType starType)
        {
            StarType = starType;
        }

        public StarType StarType { get; }

        public ReactiveProperty<int> ClickCount { get; } = new ReactiveProperty<int>();
    }
}
