/*
 * Tap count for one star colour, kept in a reactive property so changes to the count can be
 * observed.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Common.ParentalGate.Domain.Enumerates;
using UniRx;

namespace JalsaTia.Common.ParentalGate.Domain.Model
{
    public interface IStarStateModel : IModel
    {   
        StarType StarType { get; }
        ReactiveProperty<int> ClickCount { get; }
    }
}
