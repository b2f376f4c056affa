/*
 * Shows the current player's money as text. It refreshes on every current-turn emission after the
 * lazy hook starts, and again each time the item-get timeline's graph starts.
 */
using CAFU.Core.Presentation.View;
using CAFU.LazyEventHook.Presentation.Presenter;
using CAFU.TurnBasedStrategy.Presentation.Presenter;
using JalsaTia.Solbevio.Presentation.Presenter;
using Presentation.Presenter;
using TMPro;
using UniRx;
using UnityEngine;

namespace JalsaTia.Solbevio.Presentation.View.Faker
{
	[RequireComponent(typeof(TextMeshProUGUI))]
	public class CurrentMoney : MonoBehaviour, IView
	{
		private TextMeshProUGUI Text
		{
			get;
			set;
		}

		private void Start()
		{
			// Cached before either subscription is made, because both handlers write through Text.
			Text = GetComponent<TextMeshProUGUI>();

			this.GetPresenter<ILazyEventHookPresenter>()
				.StartedAsObservable
				.Subscribe(_ =>
				{
					OnStarted();
				})
				.AddTo(this);

			this.GetPresenter<ICommonPlayableDirectorPresenter>().GetItemGetPlayableDirector()
				.OnGraphStartAsObservable()
				.Subscribe(_ =>
				{
					Text.text = this.GetPresenter<IPlayerPresenter>().GetCurrentPlayer().Money.ToString();
				});
		}

		private void OnStarted()
		{
			this.GetPresenter<IRoundTurnPresenter>()
				.CurrentTurnAsObservable()
				.Subscribe(_ =>
				{
					Text.text = this.GetPresenter<IPlayerPresenter>().GetCurrentPlayer().Money.ToString();
				})
				.AddTo(this);
		}
	}
}
