/*
 * Box state holding an observable start number that begins at zero and can be replaced.
 */
using UniRx;
using CAFU.Core.Domain.Model;
using JalsaTia.Life.Application.Enumerate;


namespace JalsaTia.Life.Domain.Model
{
    public class BoxModel : IBoxModel
    {
        public ReactiveProperty<int> StartNumber { get; set; } = new ReactiveProperty<int>(0);
    }
}
