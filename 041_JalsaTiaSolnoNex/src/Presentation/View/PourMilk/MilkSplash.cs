/*
 * Starts the splash particles 0.85 s after emission starts and stops them 0.75 s after it stops,
 * each only if the presenter's current emission state still matches, so a quick start-then-stop is
 * ignored.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.SolnoNex.Presentation.Presenter;
using System;
using UniRx;
using UnityEngine;

namespace JalsaTia.SolnoNex.Presentation.View.PourMilk
{
	public class MilkSplash : MonoBehaviour, IView
	{
		#region Monobehaviour lifecycle

		void Start()
		{
			this.GetPresenter().OnParticleEmitStart()
				.Delay(TimeSpan.FromSeconds(0.85))
				.Where(_ => this.GetPresenter().GetCurrentParticleEmissionState())
				.Subscribe(_ => GetComponent<ParticleSystem>().Play());

			this.GetPresenter().OnParticleEmitStop()
				.Delay(TimeSpan.FromSeconds(0.75f))
				.Where(_ => !this.GetPresenter().GetCurrentParticleEmissionState())
				.Subscribe(_ => GetComponent<ParticleSystem>().Stop());
		}

		#endregion
	}
}
