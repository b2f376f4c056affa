/*
 * A character choice button. Pressing a character that is not already selected selects it at once.
 * The presenter's SelectedCharacter is the shared state each such button watches, and a button
 * hides when another character is chosen.
 */
using System;
using JalsaTia.Common.Button.Presentation.View;
using CAFU.Core.Presentation.View;
using JalsaTia.Soltadex.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using Character = JalsaTia.Soltadex.Application.Enumerates.Character;

namespace JalsaTia.Soltadex.Presentation.View.CharacterSelect
{
	public class ButtonCharacterSelect : UIBehaviour, IButtonView, IView
	{
		[SerializeField] private Character _assignedCharacter;
		[SerializeField] private Animator _effect;

		protected override void Start()
		{
			base.Start();

			var presenter = this.GetPresenter<CharacterSelectPresenter>();
			// Selection happens on pointer down. The inner tap stream is taken once and its value
			// is ignored. Pressing the already selected character does nothing.
			this.OnPointerDownAsObservable()
				.Where(_ => _assignedCharacter != presenter.SelectedCharacter.Value)
				.SelectMany(_ =>
				{
					SelectCharacter();
					return this.TapAsObservable(true, false).Take(1);
				})
				.Subscribe(_ => {})
				.AddTo(this);

			// Fires Hide for any value other than this button's own character, including a value
			// delivered at subscribe time.
			presenter.SelectedCharacter.Subscribe(selectedCharacter =>
			{
				if (selectedCharacter != _assignedCharacter)
				{
					GetComponent<Animator>().SetTrigger("Hide");
				}
			});
		}

		void SelectCharacter()
		{
			// Any character other than Boy is reported as "girl".
			var _character = _assignedCharacter == Character.Boy ? "boy" : "girl";
			this.GetPresenter<CharacterSelectPresenter>().OnCharacterTapped(_character);
			this.GetPresenter<CharacterSelectPresenter>().SelectedCharacter.Value = _assignedCharacter;

			_effect.SetTrigger("PumpWithSound");

		}
	}
}
