using System;
using System.Collections.Generic;
using CAFU.Core.Domain.UseCase;
using CAFU.DragDrop.Domain.Model;

namespace CAFU.DragDrop.Domain.UseCase
{
    public interface IDragDropUseCase : IUseCase
    {
        /// <summary>
        /// Every drag fixed on a drop, each time one is fixed.
        /// </summary>
        IObservable<IEnumerable<DragDropModel>> FixedDragDropAsObservable { get; }

        /// <summary>
        /// Fixes the drag on the drop.
        /// </summary>
        void Fix(IDragModel drag, IDropModel drop);
    }
}
