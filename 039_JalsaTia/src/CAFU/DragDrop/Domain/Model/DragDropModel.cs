using CAFU.Core.Domain.Model;

namespace CAFU.DragDrop.Domain.Model
{
    /// <summary>
    /// A drag fixed on a drop.
    /// </summary>
    public class DragDropModel : IModel
    {
        public IDragModel Drag { get; set; }

        public IDropModel Drop { get; set; }
    }
}
