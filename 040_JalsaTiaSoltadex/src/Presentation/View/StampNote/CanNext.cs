/*
 * Marker shown only while StampNotePresenter reports the next page as stamped for the current
 * pager offset. It is checked again for every offset the pager presenter emits.
 */
using CAFU.Core.Presentation.View;
using CAFU.Pager.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.ButtonTransition.Presentation.View;
using JalsaTia.Soltadex.Application.Enumerates;
using JalsaTia.Soltadex.Presentation.Presenter;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Soltadex.Presentation.View.StampNote
{
    public class CanNext : UIBehaviour, IButtonView
    {
        private void Start()
        {
            var presenter = this.GetPresenter<StampNotePresenter>();
                this.GetPresenter<IPagerPresenter>()
                    .GetPagerOffsetAsObservable()
                    .Subscribe(offset =>
                    {
                        var isStamped = presenter.IsNextPageStamped(offset);
                        // AddTo ties the subscription to destruction, not to disabling, so hiding
                        // this object keeps it listening and it can reappear on a later offset.
                        gameObject.SetActive(isStamped);
                    })
                    .AddTo(this);
        }
    }
}
