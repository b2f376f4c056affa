/*
 * Drives a button's Animator through named triggers and exposes its show, hide and tap animations
 * as filtered UniRx streams of animation events. Each command method gets the Animator from the
 * view through GetAnimator below and sets one trigger. Each observable method takes the begin or
 * end stream of the GeneralDispatcher on the Animator's GameObject and keeps only events whose
 * clip name matches. The class holds no state of its own, so every call works only on the view
 * passed in.
 */
using System;
using CAFU.Core.Domain.UseCase;
using JalsaTia.Common.Button.Presentation.View;
using UniRx;
using UnityEngine;
using UnityModule.AnimationEventDispatcher;


namespace JalsaTia.Common.Button.Domain.UseCase
{
	[Obsolete("Please use extension methods for `IButtonView` instead of this UseCase.")]
	public class ButtonUseCase: IUseCase, ISingletonUseCase
	{
		/// <summary>
		/// These must equal the clip names in the Animator controller, because the observable
		/// filters below compare event clip names against them; if a clip is renamed, its stream
		/// never emits.
		/// </summary>
		private const string ANIMATION_CLIP_NAME_SHOW			= "Show";
		private const string ANIMATION_CLIP_NAME_HIDE			= "Hide";
		private const string ANIMATION_CLIP_NAME_PUMP			= "Pump";
		private const string ANIMATION_CLIP_NAME_PUMP_WITH_SOUND= "PumpWithSound";
		
		/// <summary>
		/// These must equal trigger parameters in the Animator controller, because the command
		/// methods pass them straight to SetTrigger.
		/// </summary>
		private const string ANIMATION_TRIGGER_NAME_WAIT		= "Wait";
		private const string ANIMATION_TRIGGER_NAME_SHOW		= "Show";
		private const string ANIMATION_TRIGGER_NAME_SHOWN		= "Shown";
		private const string ANIMATION_TRIGGER_NAME_HIDE		= "Hide";
		private const string ANIMATION_TRIGGER_NAME_HIDDEN		= "Hidden";
		private const string ANIMATION_TRIGGER_NAME_PUMP		= "Pump";
		private const string ANIMATION_TRIGGER_NAME_PUMP_WITH_SOUND	= "PumpWithSound";

		public class Factory: DefaultUseCaseFactory<ButtonUseCase>
		{
		}

		/// <summary>
		/// withSound true, the default, sets PumpWithSound; false sets Pump.
		/// </summary>
		public void Tap(IButtonView view, bool withSound = true)
		{
			view.GetAnimator().SetTrigger(withSound ? ANIMATION_TRIGGER_NAME_PUMP_WITH_SOUND : ANIMATION_TRIGGER_NAME_PUMP);
		}

		public void Wait(IButtonView view)
		{
			view.GetAnimator().SetTrigger(ANIMATION_TRIGGER_NAME_WAIT);
		}

		public void Show(IButtonView view)
		{
			view.GetAnimator().SetTrigger(ANIMATION_TRIGGER_NAME_SHOW);
		}

		public void Shown(IButtonView view)
		{
			view.GetAnimator().SetTrigger(ANIMATION_TRIGGER_NAME_SHOWN);
		}

		public void Hide(IButtonView view)
		{
			view.GetAnimator().SetTrigger(ANIMATION_TRIGGER_NAME_HIDE);
		}

		public void Hidden(IButtonView view)
		{
			view.GetAnimator().SetTrigger(ANIMATION_TRIGGER_NAME_HIDDEN);
		}

		/// <summary>
		/// Both pump clips pass the filter, so the stream reports a tap whichever trigger Tap
		/// chose.
		/// </summary>
		public IObservable<AnimationEvent> OnBeginTapAnimationAsObservable(IButtonView view)
		{
			return OnBeginAnimationAsObservable(view).Where((x) => (x.animatorClipInfo.clip.name == ANIMATION_CLIP_NAME_PUMP) || (x.animatorClipInfo.clip.name == ANIMATION_CLIP_NAME_PUMP_WITH_SOUND));
		}

		public IObservable<AnimationEvent> OnEndTapAnimationAsObservable(IButtonView view)
		{
			return OnEndAnimationAsObservable(view).Where((x) => (x.animatorClipInfo.clip.name == ANIMATION_CLIP_NAME_PUMP) || (x.animatorClipInfo.clip.name == ANIMATION_CLIP_NAME_PUMP_WITH_SOUND));
		}

		public IObservable<AnimationEvent> OnBeginShowAnimationAsObservable(IButtonView view)
		{
			return OnBeginAnimationAsObservable(view).Where((x) => (x.animatorClipInfo.clip.name == ANIMATION_CLIP_NAME_SHOW));
		}

		public IObservable<AnimationEvent> OnEndShowAnimationAsObservable(IButtonView view)
		{
			return OnEndAnimationAsObservable(view).Where((x) => (x.animatorClipInfo.clip.name == ANIMATION_CLIP_NAME_SHOW));
		}

		public IObservable<AnimationEvent> OnBeginHideAnimationAsObservable(IButtonView view)
		{
			return OnBeginAnimationAsObservable(view).Where((x) => (x.animatorClipInfo.clip.name == ANIMATION_CLIP_NAME_HIDE));
		}

		public IObservable<AnimationEvent> OnEndHideAnimationAsObservable(IButtonView view)
		{
			return OnEndAnimationAsObservable(view).Where((x) => (x.animatorClipInfo.clip.name == ANIMATION_CLIP_NAME_HIDE));
		}

		/// <summary>
		/// The GeneralDispatcher must sit on the same GameObject as the Animator; otherwise
		/// GetComponent returns null and calling OnDispatchBeginAsObservable on it throws
		/// NullReferenceException.
		/// </summary>
		private static IObservable<AnimationEvent> OnBeginAnimationAsObservable(IButtonView view)
		{
			return view.GetAnimator().GetComponent<GeneralDispatcher>().OnDispatchBeginAsObservable();
		}

		private static IObservable<AnimationEvent> OnEndAnimationAsObservable(IButtonView view)
		{
			return view.GetAnimator().GetComponent<GeneralDispatcher>().OnDispatchEndAsObservable();
		}
	}

	public static class ButtonViewExtension
	{
		/// <summary>
		/// Gets the Animator by treating the view as a MonoBehaviour. An IButtonView implemented by
		/// a plain class throws InvalidOperationException, and so does a view whose GameObject has
		/// no Animator; both messages name the view's type.
		/// </summary>
		public static Animator GetAnimator(this IButtonView view)
		{
			var mb = view as MonoBehaviour;

			if(mb == null)
			{
				throw new InvalidOperationException(string.Format("'{0}' does not inherit MonoBehaviour.", view.GetType()));
			}

			if(mb.GetComponent<Animator>() == null)
			{
				throw new InvalidOperationException(string.Format("'{0}' has not attached Animator component.", view.GetType()));
			}

			return mb.GetComponent<Animator>();
		}
	}
}
