/*
 * On each rounded-time change, sets a fill image to one minus the presenter's time rate, so the
 * bar empties as time runs; a rate of 0.3 leaves it 70% full.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Renbevia.Presentation.Presenter;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using UniRx.Triggers;

namespace JalsaTia.Renbevia.Presentation.View.TransportGasChallenge
{
	public class Timer : MonoBehaviour, IView
	{
		#region Private Variables

		[SerializeField]
		private Image fillImage;

		#endregion
		
		#region Private Poperties
        
		private Image FillImage => fillImage;

		#endregion

		#region MonoBehaviour

		private void Start()
		{
			this.GetPresenter().OnRoundedTimeChangedAsObservable()
				.Subscribe( _ =>
					FillImage.fillAmount =
						1f - this.GetPresenter().RateTime() );
		}

		#endregion
	}
}
