/*
 * Renders the current player's item list as pooled cells in a grid. The grid's last child is used
 * both as the pool template and as a preview of the newest item. Each list emission returns every
 * child except the last to the pool, then rents one cell per item. Afterwards it moves the
 * template back to the end and hides its image. An item update loads the latest given sprite into
 * the template, and the item-get timeline's start shows it again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using CAFU.Core.Presentation.View;
using CAFU.LazyEventHook.Presentation.Presenter;
using JalsaTia.Solbevio.Presentation.Presenter;
using JalsaTia.Solbevio.Data.Entity;
using JalsaTia.Solbevio.Domain.Model;
using JalsaTia.Solbevio.Presentation.View.Common;
using Presentation.Presenter;

namespace JalsaTia.Solbevio.Presentation.View.Shop
{
	[RequireComponent(typeof(GridLayoutGroup))]
    public class ShopEventCurrentPlayerItemList : MonoBehaviour, IView
    {
        private ItemCell Prefab;
        ItemPool<ItemCell> Pooling;

        private void Start()
        {
            // The last child must carry an ItemCell; it is taken as the template before any cell
            // is rented.
            Prefab = this.transform.GetChild(this.transform.childCount - 1).GetComponent<ItemCell>();
            Pooling = new ItemPool<ItemCell>(Prefab, this.transform);
            
            this.GetPresenter<ILazyEventHookPresenter>().StartedAsObservable
                .Subscribe(_ => 
                {
                    this.OnStarted();
                })
                .AddTo(this);

            this.GetPresenter<IPlayerInventoryPresenter>().PlayerItemsUpdatedAsObservable
                .Subscribe(_ => 
                {
                    Prefab.Image.sprite = this.GetPresenter<IPlayerItemPresenter>().GetCurrentPlayerLatestGivenItem().Sprite;
                    Prefab.Image.SetNativeSize();
                })
                .AddTo(this);

            this.GetPresenter<ICommonPlayableDirectorPresenter>().GetItemGetPlayableDirector()
                .OnBehaviourPlayAsObservable()
                .Subscribe(_ => 
                {
                    Prefab.Image.enabled = true;
                });
        }

        private void OnStarted()
        {
            this.GetPresenter<IPlayerItemPresenter>().GetCurrentPlayerItemListAsObservable()
                .Subscribe(Render);
        }

        private void Render(IList<ItemModel> itemList)
        {
            // Stops at childCount - 1 so the template, kept as the last child, is never returned
            // to the pool.
            for (int i = 0; i < this.transform.childCount - 1; i++) 
            {
                ItemCell item = this.transform.GetChild(i).GetComponent<ItemCell>();
                Pooling.Return(item);    
            }

            for (int i = 0; i < itemList.Count; i++)
            {
                ItemCell item = Pooling.Rent();
                item.gameObject.SetActive(true);
                item.Render(itemList[i]);
            }

            // Puts the template back as the last child, which the return loop above relies on to
            // skip it on the next render.
            Prefab.transform.SetAsLastSibling();
            
            // Stays hidden until the item-get timeline starts playing and the handler in Start
            // enables it.
            Prefab.Image.enabled = false;
        }
    }
}
