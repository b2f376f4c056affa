/*
 * Holds a box's observable start number, as listed by IBoxUseCase pages.
 */
using CAFU.Core.Domain.Model;
using UniRx;

namespace JalsaTia.Life.Domain.Model
{
    public interface IBoxModel :
        IModel
    {
        ReactiveProperty<int> StartNumber { get; set; }
    }
}
