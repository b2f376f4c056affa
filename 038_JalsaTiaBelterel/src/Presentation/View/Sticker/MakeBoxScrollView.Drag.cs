using UniRx;

namespace JalsaTia.Belterel.Presentation.View.Sticker
{
    /// <summary>
    /// The drags the make box icons hand to the presenter move the scroll view, so an icon dragged
    /// along the box scrolls it.
    /// </summary>
    public partial class MakeBoxScrollView
    {
        private void StartOnBeginDrag() => this.GetPresenter().OnBeginDragScrollViewAsObservable().Subscribe(ScrollRect.OnBeginDrag).AddTo(this);

        private void StartOnDrag() => this.GetPresenter().OnDragScrollViewAsObservable().Subscribe(ScrollRect.OnDrag).AddTo(this);

        private void StartOnEndDrag() => this.GetPresenter().OnEndDragScrollViewAsObservable().Subscribe(ScrollRect.OnEndDrag).AddTo(this);
    }
}
