/*
 * Tints the attached Image with the current player's color. It subscribes to the current player
 * only after the lazy event hook reports it has started, and it updates on every emission.
 */
using CAFU.Core.Presentation.View;
using CAFU.LazyEventHook.Presentation.Presenter;
using JalsaTia.Solbevio.Presentation.Presenter;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using JalsaTia.Solbevio.Application.Enumerates;

namespace JalsaTia.Solbevio.Presentation.View.Common
{
	[RequireComponent(typeof(Image))]
	public class CurrentPlayerColor : MonoBehaviour, IView
	{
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
			this.GetPresenter<IPlayerPresenter>().GetCurrentPlayerAsObservable()
				.Subscribe(player =>
				{
					var image = this.GetComponent<Image>();
					// A null player falls back to white, so the image does not keep the previous
					// player's tint.
					image.color = player?.Color.GetColor() ?? Color.white;
				})
				.AddTo(this);
		}
	}
}
