/*
 * Shows the current player's most recently given item in the sibling ItemCell and writes that
 * item's score into a text field. It renders once when the lazy start hook fires, but only if an
 * item exists. It renders again each time the inventory presenter reports an item update.
 */
using System;
using CAFU.Core.Presentation.View;
using CAFU.LazyEventHook.Presentation.Presenter;
using JalsaTia.Solbevio.Domain.Model;
using JalsaTia.Solbevio.Presentation.Presenter;
using JalsaTia.Solbevio.Presentation.View.Common;
using TMPro;
using UniRx;
using UnityEngine;

namespace JalsaTia.Solbevio.Presentation.View.Faker
{
    /// <summary>
    /// RequireComponent guarantees that the GetComponent&lt;ItemCell&gt; call in Start finds a cell
    /// on this object.
    /// </summary>
    [RequireComponent(typeof(ItemCell))]
    public class GetItem : MonoBehaviour, IView
    {
        [SerializeField] private TextMeshProUGUI pointTxt = default;
        private TextMeshProUGUI PointTxt => pointTxt;
        private ItemCell ItemCell { get; set; }

        private void Start()
        {
            ItemCell = GetComponent<ItemCell>();

            this.GetPresenter<ILazyEventHookPresenter>()
                .StartedAsObservable
                .Subscribe(_ => OnStarted());

            this.GetPresenter<IPlayerInventoryPresenter>()
                .PlayerItemsUpdatedAsObservable
                .Subscribe(_ =>
                {
                    // The inventory event payload is discarded, and the latest item is fetched
                    // again from the item presenter.
                    Render(this.GetPresenter<IPlayerItemPresenter>().GetCurrentPlayerLatestGivenItem());
                })
                .AddTo(this);
        }

        private void OnStarted()
        {
            ItemModel model = this.GetPresenter<IPlayerItemPresenter>().GetCurrentPlayerLatestGivenItem();
            // If there is no item yet, nothing is rendered and the cell keeps whatever it showed
            // before.
            if (model != null)
            {
                Render(model);
            }
        }

        private void Render(ItemModel itemModel)
        {
            ItemCell.Render(itemModel);
            // The score is written with ToString, so a score of 120 appears as "120".
            PointTxt.text = itemModel.Score.ToString();
        }
    }
}
