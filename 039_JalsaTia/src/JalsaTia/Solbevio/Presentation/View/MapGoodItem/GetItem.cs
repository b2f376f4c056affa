/*
 * Shows the current player's newest item: after the presenter has started, each emitted item list
 * has its last entry rendered into the ItemCell on this object. The list must not be empty, since
 * its last index would then be -1.
 */
using CAFU.Core.Presentation.View;
using CAFU.LazyEventHook.Presentation.Presenter;
using JalsaTia.Solbevio.Domain.Model;
using JalsaTia.Solbevio.Presentation.View.Common;
using UniRx;
using UnityEngine;

namespace JalsaTia.Solbevio.Presentation.View.MapGoodItem
{
    using Presentation.Presenter;

    [RequireComponent(typeof(ItemCell))]
    public class GetItem : MonoBehaviour, IView
    {
        private ItemCell ItemCell { get; set; }

        private void Start()
        {
            ItemCell = GetComponent<ItemCell>();

            this.GetPresenter().StartedAsObservable
                .Subscribe(_ => OnStarted())
                .AddTo(this);
        }

        private void OnStarted()
        {
            this.GetPresenter().GetCurrentPlayerItemListAsObservable()
                .Select(itemList => itemList[itemList.Count - 1])
                .Subscribe(Render)
                .AddTo(this);
        }

        private void Render(ItemModel itemModel)
        {
            ItemCell.Render(itemModel);
        }
    }
}
