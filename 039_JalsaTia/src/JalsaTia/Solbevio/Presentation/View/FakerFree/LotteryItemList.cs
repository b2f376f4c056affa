/*
 * Renders the faker shop's item list into a fixed array of lottery cells. The shop list is
 * subscribed only after the lazy start hook fires, and every emission after that re-renders the
 * cells.
 */
using System.Collections.Generic;
using CAFU.Core.Presentation.View;
using CAFU.LazyEventHook.Presentation.Presenter;
using JalsaTia.Solbevio.Domain.Model;
using JalsaTia.Solbevio.Presentation.Presenter;
using JalsaTia.Solbevio.Presentation.View.Faker;
using UniRx;
using UnityEngine;

namespace JalsaTia.Solbevio.Presentation.View.FakerFree
{
    public class LotteryItemList : MonoBehaviour, IView
    {
        /// <summary>
        /// The array must hold at least as many cells as the list has entries, because Render
        /// indexes Cells by list position.
        /// </summary>
        public LotteryItemCell[] Cells;

        private void Start()
        {
            this.GetPresenter<ILazyEventHookPresenter>()
                .StartedAsObservable
                .Subscribe(_ => OnStarted())
                .AddTo(this);
        }

        private void OnStarted()
        {
            this.GetPresenter<IPlayerFakerShopPresenter>()
                .ShopItemListAsObservable
                .Subscribe(Render)
                .AddTo(this);
        }

        private void Render(IList<FakerItemModel> list)
        {
            // Cells beyond list.Count are left untouched; for example, 3 items in 5 cells render
            // cells 0 to 2 only.
            for (int i = 0; i < list.Count; i++)
            {
                Cells[i].Render(list[i]);
            }
        }
    }
}
