/*
 * Shows the bust-up sprite of the character at PlayOrder. The sprite is replaced on each emission
 * from the character presenter once the lazy hook has started.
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
	public class PlayerCharacter : MonoBehaviour, IView
	{
		/// <summary>
		/// Play order of the player whose character is shown; it is passed to the presenter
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
			this.GetPresenter<IPlayerCharacterPresenter>().GetCharacterModelAsObservable(PlayOrder)
				.Subscribe(character =>
				{
					this.GetComponent<Image>().sprite = character.BustUpSprite;
				})
				.AddTo(this);
		}
	}
}
