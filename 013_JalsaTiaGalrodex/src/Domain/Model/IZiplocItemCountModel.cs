/*
 * Contract holding the ziploc item count as an observable ReactiveProperty.
 */
using UniRx;

namespace JalsaTia.Galrodex.Domain.Model
{
    public interface IZiplocItemCountModel : CAFU.Core.Domain.Model.IModel
	{
        ReactiveProperty<int> Count { get; }
    }
}
