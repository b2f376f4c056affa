/*
 * Plays the attached AudioSource each time the presenter reports that a food was set, so every
 * placement on the grid gives a sound.
 */
using System;
using CAFU.Core;
using CAFU.Music.Presentation.Controller;
using CAFU.Music.Presentation.Presenter;
using CAFU.Music.Domain.Model;
using CAFU.Core.Presentation.View;
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Presentation.View.CommonBento;
using JalsaTia.Obdara.Presentation.Presenter;
using UnityEngine;
using UniRx;
using Zenject;
using UnityEngine.EventSystems;
using JalsaTia.Obdara.Domain.Model;

namespace JalsaTia.Obdara.Presentation.View.StackSpecialBento
{
	[RequireComponent(typeof(AudioSource))]
	public class GridSound : UIBehaviour, IView
	{
		protected override void Start()
		{
			// AddTo(this) ends the subscription when this component is destroyed, and
			// RequireComponent makes sure the AudioSource that GetComponent looks up is there.
			this.GetPresenter().OnSetFoodAsObservable()
			    .Subscribe(_ => GetComponent<AudioSource>().Play())
			    .AddTo(this);
		}
	}
}
