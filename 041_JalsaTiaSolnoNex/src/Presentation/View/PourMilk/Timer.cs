/*
 * Shows the presenter's per-second count as up to two digit sprites, with the sprite list indexed
 * by digit value.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.SolnoNex.Presentation.Presenter;
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.SolnoNex.Presentation.View.PourMilk
{
	public class Timer : MonoBehaviour, IView
	{
		#region Constant field

		const int MAXIMUM_NUMBER = 99;

		#endregion

		#region Serialize field

		[SerializeField]
		List<Sprite> numberImageList;

		[SerializeField]
		Image digit1;

		[SerializeField]
		Image digit2;

		#endregion

		#region Property

		List<Sprite> NumberImageList => numberImageList;

		Image Digit1 => digit1;

		Image Digit2 => digit2;

		#endregion

		#region Monobehaviour lifecycle

		void Start()
		{
			this.GetPresenter().OnSecondProgressAsObservable()
				.Subscribe(Render)
				.AddTo(this);
		}

		#endregion

		#region Private method

		void Render(int number)
		{
			// Values above 99 clamp to 99. For 7, the tens image is hidden and the units sprite is
			// index 7; for 42, the tens sprite is index 4 and the units sprite index 2.
			number = Math.Min(number, MAXIMUM_NUMBER);

			Digit2.gameObject.SetActive(number >= 10);
			Digit1.sprite = NumberImageList[number % 10];
			Digit2.sprite = NumberImageList[number / 10];
		}

		#endregion
	}
}
