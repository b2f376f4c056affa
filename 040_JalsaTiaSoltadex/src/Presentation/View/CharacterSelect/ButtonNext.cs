/*
 * The Next button of character select. It is shown once any character is chosen. It accepts a
 * single press, which stops raycasts on every listed button image. After the tap, it notifies the
 * presenter and plays a sound. FinishSelect follows through a throttled subject.
 */
using System;
using System.Collections.Generic;
using CAFU.Core.Presentation.View;
using JalsaTia.Soltadex.Application.Enumerates;
using JalsaTia.Soltadex.Presentation.Presenter;
using UnityEngine;
using UnityEngine.EventSystems;

using JalsaTia.Common.Button.Presentation.View;

using CAFU.Timeline.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine.UI;

namespace JalsaTia.Soltadex.Presentation.View.CharacterSelect
{ 
	public class ButtonNext : UIBehaviour, IButtonView, IView
	{
		[SerializeField] private AudioSource _audioSource;
		[SerializeField] private List<Image> _buttons;

		protected override void Start()
		{
			base.Start();

			var presenter = this.GetPresenter<CharacterSelectPresenter>();

			presenter.SelectedCharacter
				.Where(selectedCharacter => selectedCharacter != Character.Nothing)
				.Take(1)
				.Subscribe(selectedCharacter =>
				{
					GetComponent<Image>().raycastTarget = true;
					this.Show();
				});

			// Bridges the tap chain to the delayed finish. Throttle emits only after 2000 ms with
			// no new value. The chain takes one tap, so FinishSelect runs once, about 2 s after
			// it.
			var finishedSubject = new Subject<Unit>();

			this.OnPointerDownAsObservable()
				.Take(1)
				.Do(_ =>
				{
					// Raycasts stop on all listed images as soon as the press starts, before the
					// tap completes.
					foreach (var button in _buttons)
					{
						button.raycastTarget = false;
					}
				})
				.SelectMany(_ => this.TapAsObservable(true, true).Take(1))
				.Do(_ => finishedSubject.OnNext(Unit.Default))
				.Subscribe(_ =>
				{
					presenter.OnNextButtonTapped();
					_audioSource.Play();
				})
				.AddTo(this);


			finishedSubject.Throttle(TimeSpan.FromMilliseconds(2000))
				.Subscribe(_ => presenter.FinishSelect())
				.AddTo(this);
		}
	}
}
