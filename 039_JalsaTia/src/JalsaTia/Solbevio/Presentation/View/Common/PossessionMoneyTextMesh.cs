/*
 * Writes the current player's money into a TextMesh each time the current-player observable emits,
 * starting after the lazy hook reports started.
 */
using CAFU.Core.Presentation.View;
using CAFU.LazyEventHook.Presentation.Presenter;
using JalsaTia.Solbevio.Presentation.Presenter;
using UniRx;
using UnityEngine;

namespace JalsaTia.Solbevio.Presentation.View.Common
{
	[RequireComponent(typeof(TextMesh))]
	public class PossessionMoneyTextMesh : MonoBehaviour, IView
	{
		/// <summary>
		/// Composite format string in which {0} receives the money; for example, "{0} G" with 300
		/// money shows "300 G".
		/// </summary>
		public string Format = "{0}";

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
					GetComponent<TextMesh>().text = $"{string.Format(Format, player.Money)}";
				})
				.AddTo(this);
		}
	}
}
