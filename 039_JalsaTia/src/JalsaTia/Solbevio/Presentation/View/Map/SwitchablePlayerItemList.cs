/*
 * Shows the current player's items as pooled ItemCell children of a grid layout, and redraws the
 * whole list each time. Start builds the pool, records and hides the children already placed here,
 * then waits for the presenter's started signal before subscribing. After that, the list is
 * re-rendered when the item list observable emits, when the turn state becomes Dice, and when
 * player items are reported updated. The last two each take a single fresh list with First.
 */
using System.Linq;
using System.Collections.Generic;
using CAFU.Core.Presentation.View;
using UnityEngine;
using JalsaTia.Solbevio.Presentation.Presenter;
using JalsaTia.Solbevio.Presentation.View.Common;
using JalsaTia.Solbevio.Domain.Model;
using UniRx;
using UniRx.Triggers;
using UnityEngine.Playables;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Solbevio.Data.Entity;
using JalsaTia.Solbevio.Application.Enumerates;
using TurnState = JalsaTia.Solbevio.Application.Enumerates.TurnState;
using OnBehaviourPlayInfomation = UniRx.Triggers.ObservablePlayableBehaviourTrigger.Information;

namespace JalsaTia.Solbevio.Presentation.View.Map
{
    [RequireComponent(typeof(UnityEngine.UI.GridLayoutGroup))]
    public class SwitchablePlayerItemList : MonoBehaviour, IView
    {
		public ItemCell Prefab;
        private ItemPool<ItemCell> Pooling;
		
		/// <summary>
		/// Counts the children present before any cell was rented. Render starts at this index, so
		/// those original children stay hidden and are never handed to the pool.
		/// </summary>
		int InitialChildCount;

    	void Start()
        {
        	Pooling = new ItemPool<ItemCell>(Prefab, transform);
			InitializeChildren();
			this.GetPresenter().StartedAsObservable.Subscribe(_ => 
            {
                OnStarted();
            });
        }
		
        void OnStarted()
        {
	        this.GetPresenter()
                .GetCurrentPlayerItemListAsObservable()
                .Subscribe(itemList => Render(itemList));

            this.GetPresenter()
                .TurnStateAsObservable()
                .Where(state => state == TurnState.Dice)
                .Subscribe(_ =>
                {
                    this.GetPresenter()
                        .GetCurrentPlayerItemListAsObservable()
                        .First()
                        .Subscribe(itemList =>
                        {
                            Render(itemList);
                        })
                        .AddTo(this);
                })
                .AddTo(this);
 	
            this.GetPresenter()
                .PlayerItemsUpdatedAsObservable
                .Subscribe(_ =>
                {
                    this.GetPresenter()
                        .GetCurrentPlayerItemListAsObservable()
                        .First()
                        .Subscribe(itemList =>
                        {
                            Render(itemList);
                        })
                        .AddTo(this);
                })
                .AddTo(this);
        }

        /// <summary>
        /// Rebuilds from scratch: children from InitialChildCount onward are handed back to the
        /// pool, then one cell is rented, activated and rendered per model, in list order. For
        /// example, with 2 original children and 3 items, indices 0 and 1 are left alone and three
        /// rented cells show the items.
        /// </summary>
        void Render(IList<ItemModel> itemList)
		{
			for (int i = InitialChildCount ; i < transform.childCount; i++)
			{
				var item = transform.GetChild(i).GetComponent<JalsaTia.Solbevio.Presentation.View.Common.ItemCell>();
				Pooling.Return(item);
			}
			Pooling.Clear(false);

			for (int i = 0; i < itemList.Count; i++)
			{
				var item = Pooling.Rent();
				item.gameObject.SetActive(true);
				item.Render(itemList[i]);
			}
        }
		
		/// <summary>
		/// Must run before the first Render, because it fixes InitialChildCount from the children
		/// that exist at Start.
		/// </summary>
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
