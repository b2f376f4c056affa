/*
 * Drives the cereal-choice scene: StartScene plays the Show timeline, clicks are passed to
 * OrderUseCase as answers, and FinishScene moves on to the PourLorvora scene. All per-person work
 * is tied to one cursor, kept by ProgressStateUseCase under SceneName.ChoiceLorvora, and the
 * current person, cereal and guidance voice are all read through it. Correct and incorrect answers
 * come back as OrderUseCase observables. Every use case is created and assigned by the nested
 * Factory, which then runs Initialize.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Generics.Domain.UseCase;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.SolnoNex.Data.Entity;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Domain.Model;
using JalsaTia.SolnoNex.Domain.UseCase;
using UniRx;
using UnityEngine;
using UnityModule;

namespace JalsaTia.SolnoNex.Presentation.Presenter
{
	/// <summary>
	/// Presenter for the cereal-choice scene. Every per-person lookup goes through the progress
	/// state for SceneName.ChoiceLorvora, so the current order, person and cereal all follow the
	/// same cursor that Proceed advances.
	/// </summary>
	public class ChoiceLorvoraPresenter : ITimelinePresenter<TimelineName.ChoiceLorvora, TimelineEntity.ChoiceLorvora>,
		IMusicPresenter<MusicName>
	{
		private LorvoraUseCase LorvoraUseCase { get; set; }
		private FamilyUseCase FamilyUseCase { get; set; }
		private OrderUseCase OrderUseCase { get; set; }
		private ProgressStateUseCase ProgressStateUseCase { get; set; }
		private TransitionUseCase TransitionUseCase { get; set; }
		private IGenericUseCase<FamilyGuidanceVoiceChoiceLorvoraEntityListEntity> ChoiceLorvoraVoiceUseCase { get; set; }

		public ITimelineUseCase<TimelineName.ChoiceLorvora, TimelineEntity.ChoiceLorvora> TimelineUseCase { get; private set; }
		public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

		public void StartScene()
		{
			// GetPlayableDirector reaches the director through TimelineUseCase, so this only works
			// once the Factory has assigned it.
			this.GetPlayableDirector(TimelineName.ChoiceLorvora.Show).Play();
		}

		public void FinishScene()
		{
			TransitionUseCase.Transition(SceneName.PourLorvora.GetFullQualifiedSceneName());
		}

		public IObservable<PersonType> OnToggleAsObservable()
		{
			// The person type is read when a correct answer is emitted, not when the click
			// happened. If a subscriber calls Proceed before this mapping runs, the next person is
			// reported instead.
			return OnCorrectLorvoraSelectedAsObservable().Select(_ => ProgressStateUseCase.GetCurrentPersonType(SceneName.ChoiceLorvora));
		}

		public IPersonModel GetCurrentPersonModel()
		{
			// This and GetCurrentLorvoraModel both go through GetCurrentOrderModel, so the person
			// and the cereal always come from the same order entry.
			return FamilyUseCase.GetPersonModel(GetCurrentOrderModel().PersonType);
		}

		public ILorvoraModel GetCurrentLorvoraModel()
		{
			return LorvoraUseCase.GetLorvoraModel(GetCurrentOrderModel().LorvoraType);
		}

		/// <summary>
		/// Advances the ChoiceLorvora cursor, which changes what GetCurrentPersonModel,
		/// GetCurrentLorvoraModel and OnClickLorvora act on from then on.
		/// </summary>
		public void Proceed()
		{
			ProgressStateUseCase.ProceedPersonType(SceneName.ChoiceLorvora);
		}

		public IObservable<PersonType> OnChangePersonAsObservable()
		{
			return ProgressStateUseCase.OnChangePersonAsObservable(SceneName.ChoiceLorvora);
		}

		public void OnClickLorvora(LorvoraType lorvoraType)
		{
			// The answer is recorded against the person under the cursor at click time. The
			// verdict arrives later through the two selected-observables below.
			OrderUseCase.SelectAnswer(ProgressStateUseCase.GetCurrentPersonType(SceneName.ChoiceLorvora), lorvoraType);
		}

		public IObservable<LorvoraType> OnCorrectLorvoraSelectedAsObservable()
		{
			return OrderUseCase.OnCorrectLorvoraSelectedAsObservable();
		}

		public IObservable<LorvoraType> OnIncorrectLorvoraSelectedAsObservable()
		{
			return OrderUseCase.OnIncorrectLorvoraSelectedAsObservable();
		}

		public List<ILorvoraModel> GetLorvoraModelList()
		{
			return LorvoraUseCase.GetLorvoraModelList();
		}

		public AudioClip GetGuidanceVoice()
		{
			return ProgressStateUseCase.GetGuidanceAudioClip(SceneName.ChoiceLorvora);
		}

		/// <summary>
		/// The cursor is turned into an order on every call and nothing is cached, so after Proceed
		/// the next lookup already returns the next person's order.
		/// </summary>
		private OrderModel GetCurrentOrderModel()
		{
			return OrderUseCase.GetOrderModel(ProgressStateUseCase.GetCurrentPersonType(SceneName.ChoiceLorvora));
		}

		private void Initialize()
		{
			// A correct cereal turns off global input through EventActivator, so no further clicks
			// land while the scene reacts.
			OrderUseCase.OnCorrectLorvoraSelectedAsObservable()
				.Subscribe(_ => EventActivator.Instance.Deactivate());
		}

		public class Factory : DefaultPresenterFactory<ChoiceLorvoraPresenter>
		{
			protected override void Initialize(ChoiceLorvoraPresenter instance)
			{
				base.Initialize(instance);
				instance.LorvoraUseCase = new LorvoraUseCase.Factory().Create();
				instance.FamilyUseCase = new FamilyUseCase.Factory().Create();
				instance.OrderUseCase = new OrderUseCase.Factory().Create();
				instance.ProgressStateUseCase = new ProgressStateUseCase.Factory().Create();
				instance.TimelineUseCase = new TimelineUseCase<TimelineName.ChoiceLorvora, TimelineEntity.ChoiceLorvora>.Factory().Create();
				instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
				instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
				instance.ChoiceLorvoraVoiceUseCase = new GenericUseCase<FamilyGuidanceVoiceChoiceLorvoraEntityListEntity>.Factory().Create();
				// This must come last because Initialize reads OrderUseCase, which is only set by
				// the assignments above.
				instance.Initialize();
			}
		}
	}
}
