/*
 * Model contract for washing hands: a drag gauge amount and whether drags currently count.
 */
using CAFU.Core.Domain.Model;

namespace JalsaTia.Torvivan.Domain.Model
{
    public interface IWashHandsModel : IModel
    {
        float DragGauge { get; set; }
        bool CanDrag { get; set; }
    }
}
