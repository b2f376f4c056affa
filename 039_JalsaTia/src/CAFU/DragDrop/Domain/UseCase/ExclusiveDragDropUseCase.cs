using System;
using System.Collections.Generic;
using CAFU.DragDrop.Domain.Model;
using UniRx;

namespace CAFU.DragDrop.Domain.UseCase
{
    /// <summary>
    /// One drag per drop and one drop per drag: fixing a pair takes both out of earlier pairs.
    /// </summary>
    public class ExclusiveDragDropUseCase : IDragDropUseCase
    {
        private readonly List<DragDropModel> fixedList = new List<DragDropModel>();
        private readonly Subject<IEnumerable<DragDropModel>> fixedSubject = new Subject<IEnumerable<DragDropModel>>();

        public IObservable<IEnumerable<DragDropModel>> FixedDragDropAsObservable => fixedSubject;

        public void Fix(IDragModel drag, IDropModel drop)
        {
            fixedList.RemoveAll(it => it.Drag.Id == drag.Id || it.Drop.Id == drop.Id);
            fixedList.Add(new DragDropModel { Drag = drag, Drop = drop });
            fixedSubject.OnNext(fixedList.ToArray());
        }
    }
}
