/*
 * Shows each change in the player's money as a plus sign and the amount in the attached
 * TextMeshPro label, so 200 appears as "+200".
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Solbevio.Presentation.Presenter;
using TMPro;
using UnityEngine;
using UniRx;

namespace JalsaTia.Solbevio.Presentation.View.MapGoodMoney
{
	[RequireComponent(typeof(TextMeshProUGUI))]
	public class AddedMoney : UniRx.ObservableLifecycleMonoBehaviour, IView
	{
		TextMeshProUGUI text;

		protected void Start()
		{
			text = GetComponent<TextMeshProUGUI>();
			// UI テキスト
			this.GetPresenter<IPlayerInventoryPresenter>().PlayerMoneyChangedAsObservable
				.Subscribe(money => text.text = string.Format("+{0}", money)).AddTo(this);

			base.Start();
		}
	}
}
