/*
 * Drives the bowl's visuals and sound while lorvora is poured. On each person change it reskins
 * every flake image with the current lorvora's flake type and colour. Particle emit start and stop
 * play and stop the pour audio. A reset stops every pour timeline, and each fill-amount change
 * plays the matching timeline if one is mapped.
 */
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.SolnoNex.Domain;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Domain.Model;
using JalsaTia.SolnoNex.Presentation.Presenter;
using UniRx;
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalsaTia.SolnoNex.Presentation.View.PourLorvora
{
	public class Bowl : MonoBehaviour, IView
	{
		//======================================
		// Struct
		//======================================
		[System.Serializable]
		private struct FlakeImage
		{
			//======================================
			// UnityInspector
			//======================================
			[SerializeField]
			private FillAmount fillAmount;
			public FillAmount FillAmount => this.fillAmount;
			[SerializeField]
			private UnityEngine.UI.Image image;
			public UnityEngine.UI.Image Image => this.image;
		}

		//======================================
		// Private readonly
		//======================================
		private static readonly Dictionary<global::JalsaTia.SolnoNex.Domain.Enumerates.FillAmount, SolnoNex.Domain.Enumerates.TimelineName.PourLorvora> TIMLINE_NAME_MAP = new Dictionary<FillAmount, SolnoNex.Domain.Enumerates.TimelineName.PourLorvora>()
		{
			{ FillAmount.Fill01, SolnoNex.Domain.Enumerates.TimelineName.PourLorvora.PourLorvora01 },
			{ FillAmount.Fill02, SolnoNex.Domain.Enumerates.TimelineName.PourLorvora.PourLorvora02 },
			{ FillAmount.Small, SolnoNex.Domain.Enumerates.TimelineName.PourLorvora.PourLorvoraSmall },
			{ FillAmount.Medium, SolnoNex.Domain.Enumerates.TimelineName.PourLorvora.PourLorvoraMedium },
			{ FillAmount.Large, SolnoNex.Domain.Enumerates.TimelineName.PourLorvora.PourLorvoraLarge }
		};

		//======================================
		// UnityInspector
		//======================================
		[SerializeField]
		private List<FlakeImage> flakeImageList = default;
		private List<FlakeImage> FlakeImageList => this.flakeImageList;
		[SerializeField]
		private AudioSource pourLorvoraAudioSource = default;
		public AudioSource PourLorvoraAudioSource => this.pourLorvoraAudioSource;

		//======================================
		// UnityEventMethod
		//======================================
		private void Start()
		{
			this.GetPresenter().OnChangePersonAsObservable()
				.Subscribe(_ =>
				{
					ILorvoraModel lorvoraModel = this.GetPresenter().GetCurrentLorvoraModel();
					// FlakeImage is a struct, but Image is a reference, so setting sprite and
					// color through the copied element still changes the scene image.
					this.FlakeImageList.ForEach(x =>
					{
						x.Image.sprite = this.GetPresenter().GetFlakeSprite(lorvoraModel.FlakeType, x.FillAmount);
						x.Image.color = lorvoraModel.FlakeColor;
					});
				});
			this.GetPresenter().OnParticleEmitStart()
				.Subscribe(_ => this.PourLorvoraAudioSource.Play());
			this.GetPresenter().OnParticleEmitStop()
				.Subscribe(_ => this.PourLorvoraAudioSource.Stop());
			this.GetPresenter().OnResetAsObservable()
				.Subscribe(_ =>
				{
					// Stops all five mapped directors, whether or not they were playing.
					TIMLINE_NAME_MAP.Values.ToList().ForEach(x => this.GetPresenter().GetPlayableDirector(x).Stop());
				});
			this.GetPresenter().OnChangeFillAmountAsObservable()
				.Where(x => TIMLINE_NAME_MAP.ContainsKey(x))
				.Subscribe(x => this.GetPresenter().GetPlayableDirector(TIMLINE_NAME_MAP[x]).Play());
		}
	}

}
