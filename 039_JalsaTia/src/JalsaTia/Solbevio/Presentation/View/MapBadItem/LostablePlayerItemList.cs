/*
 * Uses the same pooled grid rendering as the map's item list, except that the item being lost is
 * drawn by the Prefab instance itself rather than by a pooled cell. Start creates the pool, hides
 * the existing children, and after the presenter starts renders once for each emission of the
 * current player's item list.
 */
using System.Collections.Generic;
using CAFU.Core.Presentation.View;
using UnityEngine;
using JalsaTia.Solbevio.Presentation.Presenter;
using JalsaTia.Solbevio.Presentation.View.Common;
using UniRx;
using UniRx.Triggers;
using UnityEngine.Playables;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Solbevio.Data.Entity;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Domain.Model;
using OnBehaviourPlayInfomation = UniRx.Triggers.ObservablePlayableBehaviourTrigger.Information;

namespace JalsaTia.Solbevio.Presentation.View.MapBadItem
{
    public class LostablePlayerItemList : MonoBehaviour, IView
    {
		public ItemCell Prefab;
        private ItemPool<ItemCell> Pooling;
		
		int InitialChildCount;

    	void Start()
        {
        	Pooling = new ItemPool<ItemCell>(Prefab, transform);
			InitializeChildren();
			this.GetPresenter().StartedAsObservable.Subscribe(_ => 
            {
                OnStarted();
            }).AddTo(this);
        }
		
        void OnStarted()
        {
			this.GetPresenter()
                .GetCurrentPlayerItemListAsObservable()
                .Subscribe(itemList => Render(itemList));
        }

        void Render(IList<ItemModel> itemList)
		{
			int start = InitialChildCount;
			// When the prefab is one of this object's children and was moved last by an earlier
			// render, the other children shift down by one. For example, with 3 original children
			// including the prefab, the other two sit at 0–1 and rented cells start at 2, so start
			// becomes 2.
			if (Prefab.transform.parent == transform && Prefab.transform.GetSiblingIndex() >= InitialChildCount)
			{
				start--;
			}
			for (int i = start ; i < transform.childCount; i++)
			{
				// The prefab is skipped so it is never returned to the pool.
				if (transform.GetChild(i) == Prefab.transform)
				{
					continue;
				}
				var item = transform.GetChild(i).GetComponent<JalsaTia.Solbevio.Presentation.View.Common.ItemCell>();
				Pooling.Return(item);
			}
			Pooling.Clear(false);

			var lostItemModel = this.GetPresenter().LostItemModel;

			for (int i = 0; i < itemList.Count; i++)
			{
                // The model matching the lost item is rendered by the Prefab, which is moved to
                // the last sibling position. When LostItemModel is null, every item goes to a
                // rented cell.
                if (lostItemModel != null && itemList[i].Id == lostItemModel.Id)
                {
					Prefab.gameObject.SetActive(true);
					Prefab.Render(itemList[i]);
					Prefab.transform.SetAsLastSibling();
                }
                else
                {
					var item = Pooling.Rent();
					item.gameObject.SetActive(true);
					item.Render(itemList[i]);
                }
			}
        }

		void InitializeChildren()
		{
			InitialChildCount = transform.childCount;
			for (var i = 0; i < transform.childCount; i++ )
			{
				transform.GetChild(i).gameObject.SetActive(false);
			}
		}
	}
}
