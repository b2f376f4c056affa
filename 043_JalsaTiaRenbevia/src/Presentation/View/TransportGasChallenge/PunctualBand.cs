/*
 * Extends the shared countdown band for this challenge. The start is shown once the tutorial
 * unloads. Reaching the maximum time, or solving every house, ends the game through the presenter
 * and then shows the finish.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.PunctualBand.Presentation.Presenter;
using JalsaTia.Renbevia.Presentation.Presenter;
using UnityEngine;
using CountDownPunctualBand = JalsaTia.Common.PunctualBand.Presentation.View.PunctualBand.PunctualBand;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Renbevia.Presentation.View.TransportGasChallenge
{
    public class PunctualBand : CountDownPunctualBand
    {
		#region MonoBehaviour

		protected override void Start()
		{
			base.Start();

            this.GetPresenter().OnUnloadTutorialAsObsevable().Subscribe( _ => ShowStart() ).AddTo( this );
            this.GetPresenter().OnReachMaxCountTimeAsObservable().Subscribe( _ => ForceEndGame() ).AddTo( this );
			this.GetPresenter().OnAllHouseCorrectAsObservable().Subscribe( _ => ForceEndGame() ).AddTo( this );
		}

		/// <summary>
		/// Hands this challenge's presenter to the base band.
		/// </summary>
		protected override IPunctualBandPresenter ResolvePresenter()
		{
			return this.GetPresenter();
		}

		private void ForceEndGame()
		{
			this.GetPresenter().EndGame();
			ShowFinish();
		}

        #endregion
    }
}
