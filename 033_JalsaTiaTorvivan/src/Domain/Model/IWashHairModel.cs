/*
 * Model contract for washing hair: a drag gauge amount and whether drags currently count.
 */
using CAFU.Core.Domain.Model;

namespace JalsaTia.Torvivan.Domain.Model
{
    public interface IWashHairModel : IModel
    {
        float DragGauge { get; set; }
        bool CanDrag { get; set; }
    }
}
