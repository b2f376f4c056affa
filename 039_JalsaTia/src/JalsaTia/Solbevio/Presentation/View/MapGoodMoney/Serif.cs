/*
 * Fills the attached TextMeshPro label with the message attribute of the current player's square
 * once the money-reward presenter has started.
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
using JalsaTia.Solbevio.Domain.Model.Masu;

namespace JalsaTia.Solbevio.Presentation.View.MapGoodMoney
{
	[RequireComponent(typeof(TextMeshProUGUI))]
	public class Serif : MonoBehaviour, IView
	{
		private TextMeshProUGUI Text { get; set; }

		private void Start()
		{
			Text = GetComponent<TextMeshProUGUI>();

			// this.GetPresenter() here returns the MapGoodMoney controller's presenter, whose
			// Start is called from that controller's OnStart, so the text is set after that call.
			this.GetPresenter()
				.StartedAsObservable
				.Subscribe(_ => Text.text = this.GetPresenter<IPlayerMasuMapPresenter>()
					.GetCurrentPlayerMasuModel()
					.GetAttribute<Domain.Model.Masu.MasuAttributeMessage>()
					.Message);
		}
	}
}
