/*
 * Shows one text message for the current player's masu. After the lazy hook starts, it reads the
 * masu's message attributes once and writes the first one whose category matches the category set
 * in the inspector. Later changes to the masu are not picked up.
 */
using CAFU.Core.Presentation.View;
using CAFU.LazyEventHook.Presentation.Presenter;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Domain.Model.Masu;
using JalsaTia.Solbevio.Presentation.Presenter;
using UniRx;
using UnityEngine;
using System.Linq;
using System.Collections.Generic;
using TMPro;

namespace JalsaTia.Solbevio.Presentation.View.Common
{
	[RequireComponent(typeof(TextMeshProUGUI))]
	public class MasuMessage : MonoBehaviour, IView
	{
		[SerializeField] private MessageCategory messageCategory;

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
			IEnumerable<MasuAttributeMessage> messages = this.GetPresenter<IPlayerMasuMapPresenter>().GetCurrentPlayerMasuModel().GetAttributes<MasuAttributeMessage>();
			MasuAttributeMessage message = messages.Where(attribute => attribute.Category == this.messageCategory).FirstOrDefault();
			// When no attribute has the chosen category, the text keeps whatever it already
			// showed.
			if(message!=null)
			{
				this.GetComponent<TextMeshProUGUI>().text = $"{message.Message}";
			}
		}
	}
}
