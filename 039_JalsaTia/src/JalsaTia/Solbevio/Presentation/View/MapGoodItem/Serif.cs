/*
 * Puts the message attribute of the current player's square into the attached TextMeshPro label
 * once the presenter reports that it has started.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Presentation.View;
using JalsaTia.Solbevio.Presentation.Presenter;
using TMPro;
using UnityEngine;
using UniRx;
using JalsaTia.Solbevio.Presentation.View.MapGoodMoney;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.Button.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation.Model;

namespace JalsaTia.Solbevio.Presentation.View.MapGoodItem
{
	[RequireComponent(typeof(TextMeshProUGUI))]
	public class Serif : MonoBehaviour, IView
	{
		private TextMeshProUGUI Text { get; set; }

		private void Start()
		{
			Text = GetComponent<TextMeshProUGUI>();

			// The square model is read only when StartedAsObservable fires, not in Start, so the
			// label shows the message held at that moment.
			this.GetPresenter()
				.StartedAsObservable
				.Subscribe(_ => Text.text = this.GetPresenter<IPlayerMasuMapPresenter>()
					.GetCurrentPlayerMasuModel()
					.GetAttribute<Domain.Model.Masu.MasuAttributeMessage>()
					.Message);
		}
	}
}
