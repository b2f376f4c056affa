/*
 * Shows the sprite of the item offered by the player at PlayOrder. The sprite is refreshed on
 * every emission from the item presenter after the lazy hook starts.
 */
using CAFU.Core.Presentation.View;
using CAFU.LazyEventHook.Presentation.Presenter;
using JalsaTia.Solbevio.Presentation.Presenter;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Solbevio.Presentation.View.Common
{
	[RequireComponent(typeof(Image))]
	public class PlayerOfferedItem : MonoBehaviour, IView
	{
		/// <summary>
		/// Play order of the player whose offered item is shown; it is passed to the presenter
		/// unchanged.
		/// </summary>
		public int PlayOrder;

		private void Start()
		{
			this.GetPresenter<ILazyEventHookPresenter>()
				.StartedAsObservable
				.Subscribe(_ =>
				{
					OnStarted();
				})
				.AddTo(this);
		}

		private void OnStarted()
		{
			this.GetPresenter<IPlayerItemPresenter>().GetPlayerOfferedItemAsObservable(PlayOrder)
				.Subscribe(item =>
				{
					this.GetComponent<Image>().sprite = item.Sprite;
				})
				.AddTo(this);
		}
	}
}
