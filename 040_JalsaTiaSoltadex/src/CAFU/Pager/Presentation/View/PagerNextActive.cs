/*
 * Shows or hides its own GameObject whenever the pager presenter reports whether a next page
 * exists.
 */
using CAFU.Core.Presentation.View;
using CAFU.Pager.Presentation.Presenter;
using UniRx;
using UnityEngine;

namespace CAFU.Pager.Presentation.View
{
    public class PagerNextActive : MonoBehaviour, IView
    {
        private void Start()
        {
            // AddTo(this) ends the subscription only when this object is destroyed, so hiding it
            // still lets it reappear later.
            this.GetPresenter<IPagerPresenter>().HasNextPageAsObservable()
                .Subscribe(Toggle)
                .AddTo(this);
        }

        private void Toggle(bool enable)
        {
            gameObject.SetActive (enable);
        }
    }
}
