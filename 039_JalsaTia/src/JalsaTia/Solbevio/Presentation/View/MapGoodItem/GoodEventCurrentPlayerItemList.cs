/*
 * Lays out the current player's items in a grid, reusing cells from a pool. The last child at
 * Start is the template cell: it is hidden, used as the pool's prefab, and also renders the final
 * item of each list itself.
 */
using System.Collections.Generic;
using CAFU.Core.Presentation.View;
using CAFU.LazyEventHook.Presentation.Presenter;
using JalsaTia.Solbevio.Domain.Model;
using JalsaTia.Solbevio.Presentation.View.Common;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Solbevio.Presentation.View.MapGoodItem
{
    using Presentation.Presenter;

    [RequireComponent(typeof(GridLayoutGroup))]
    public class GoodEventCurrentPlayerItemList : MonoBehaviour, IView
    {
        private ItemCell Prefab;
        private ItemPool<ItemCell> Pooling;

        private void Start()
        {
            Prefab = transform.GetChild(transform.childCount - 1).GetComponent<ItemCell>();
            Prefab.gameObject.SetActive(false);
            Pooling = new ItemPool<ItemCell>(Prefab, transform);

            this.GetPresenter().StartedAsObservable
                .Subscribe(_ => OnStarted())
                .AddTo(this);
        }

        private void OnStarted()
        {
            this.GetPresenter().GetCurrentPlayerItemListAsObservable()
                .Subscribe(Render);
        }

        private void Render(IList<ItemModel> itemList)
        {
            // Skips the last child, which is the template kept there by SetAsLastSibling below,
            // and returns every other cell to the pool.
            for (var i = 0; i < this.transform.childCount - 1; i++)
            {
                var itemCell = this.transform.GetChild(i).GetComponent<ItemCell>();
                Pooling.Return(itemCell);
            }

            for (var i = 0; i < itemList.Count; i++)
            {
                // For three items, two pooled cells show items 0 and 1 and the template shows item
                // 2. An empty list renders no cell.
                if (i == itemList.Count - 1)
                {
                    var itemCell = Prefab;
                    itemCell.gameObject.SetActive(true);
                    itemCell.Render(itemList[i]);
                }
                else
                {
                    var itemCell = Pooling.Rent();
                    itemCell.gameObject.SetActive(true);
                    itemCell.Render(itemList[i]);
                }
            }

            // Keeps the template last, both so it appears after the pooled cells and so the next
            // Render's return loop skips it.
            Prefab.transform.SetAsLastSibling();
        }
    }
}
