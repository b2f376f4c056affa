/*
 * Lists the current player's items as pooled cells in a grid. Children already present at Start
 * are counted and hidden so they are left out of the pool. Each time the presenter emits a list,
 * every child after those is returned, the pool is cleared, and one cell is rented and rendered
 * for each item, in list order.
 */
using CAFU.Core.Presentation.View;
using CAFU.LazyEventHook.Presentation.Presenter;
using System.Collections.Generic;
using JalsaTia.Solbevio.Domain.Model;
using JalsaTia.Solbevio.Presentation.Presenter;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using JalsaTia.Solbevio.Presentation.View.Common;

namespace JalsaTia.Solbevio.Presentation.View.Map
{
	[RequireComponent(typeof(GridLayoutGroup))]
	public class PlayerItemList : MonoBehaviour, IView
	{
		public ItemCell Prefab;

		private ItemPool<ItemCell> Pooling;
		/// <summary>
		/// Number of children present at Start; Render skips this many children when it returns
		/// cells.
		/// </summary>
		private int InitialChildCount;

		private void Start()
		{
			Pooling = new ItemPool<ItemCell>(Prefab, this.transform);
			InitializeChildren();

			this.GetPresenter<ILazyEventHookPresenter>()
				.StartedAsObservable
				.Subscribe(_ =>
				{
					OnStarted();
				});
		}

		private void OnStarted()
		{
			this.GetPresenter<IPlayerItemPresenter>().GetCurrentPlayerItemListAsObservable()
				.Subscribe(Render);
		}

		private void Render(IList<ItemModel> itemList)
		{
			//リストに保持されているItemCellの返却
			for(int i = InitialChildCount; i < this.transform.childCount; i++)
			{
				var itemCell = this.transform.GetChild(i).GetComponent<ItemCell>();

				Pooling.Return(itemCell);
			}
			Pooling.Clear();

			//アイテムオブジェクトを直接管理
			for (var i = 0; i < itemList.Count; i++)
			{
				// Rent gives back a pooled cell or, if none is left, clones the prefab under this
				// transform through ItemPool.CreateInstance.
				var itemCell = Pooling.Rent();

				//再利用する待ちは再び有効に
				itemCell.gameObject.SetActive(true);
				itemCell.Render(itemList[i]);
			}
		}

		//最初から有効化されている子要素を格納しないようにするため最初に無効化しておく
		private void InitializeChildren()
		{
			InitialChildCount = transform.childCount;

			for (int i = 0; i < transform.childCount; i++)
			{
				transform.GetChild(i).gameObject.SetActive(false);
			}
		}
	}
}
