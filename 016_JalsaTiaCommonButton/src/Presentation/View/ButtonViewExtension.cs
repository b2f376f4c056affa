/*
 * Extension methods that let a button view play its show, hide and tap animations and observe when
 * they begin or end. Commands get the view's Animator through the private GetAnimator and fire a
 * named trigger. Observers take the begin or end stream from the GeneralDispatcher beside that
 * Animator and filter it by clip name. The AsObservable wrappers combine the two: they fire the
 * trigger first, then return the matching end stream reduced to Unit. Tap can also call Deactivate
 * on the shared EventActivator singleton.
 */
using System;
using UniRx;
using UnityEngine;
using UnityModule.AnimationEventDispatcher;


namespace JalsaTia.Common.Button.Presentation.View
{
	public static class ButtonViewExtension
	{
		/// <summary>
		/// Clip names that the Where filters compare against; they must match the controller's
		/// clips for any stream to emit.
		/// </summary>
		private const string ANIMATION_CLIP_NAME_SHOW			= "Show";
		private const string ANIMATION_CLIP_NAME_HIDE			= "Hide";
		private const string ANIMATION_CLIP_NAME_PUMP			= "Pump";
		private const string ANIMATION_CLIP_NAME_PUMP_WITH_SOUND= "PumpWithSound";
		
		private const string ANIMATION_TRIGGER_NAME_WAIT		= "Wait";
		private const string ANIMATION_TRIGGER_NAME_SHOW		= "Show";
		private const string ANIMATION_TRIGGER_NAME_SHOWN		= "Shown";
		private const string ANIMATION_TRIGGER_NAME_HIDE		= "Hide";
		private const string ANIMATION_TRIGGER_NAME_HIDDEN		= "Hidden";
		private const string ANIMATION_TRIGGER_NAME_PUMP		= "Pump";
		private const string ANIMATION_TRIGGER_NAME_PUMP_WITH_SOUND	= "PumpWithSound";


		/// <summary>
		/// The Where filter also passes every later end of a pump clip, not only the one this call
		/// triggers. A caller that wants just this tap has to limit the stream, for example with
		/// First.
		/// </summary>
		public static IObservable<Unit> TapAsObservable(this IButtonView view, bool withSound = true, bool handleEventActivation = true)
		{
			view.Tap(withSound, handleEventActivation);
			return view.OnEndTapAnimationAsObservable().AsUnitObservable();
		}

		/// <summary>
		/// Follows the same order as TapAsObservable, using the Show trigger and the Show clip;
		/// HideAsObservable does the same with Hide.
		/// </summary>
		public static IObservable<Unit> ShowAsObservable(this IButtonView view)
		{
			view.Show();
			return view.OnEndShowAnimationAsObservable().AsUnitObservable();
		}

		public static IObservable<Unit> HideAsObservable(this IButtonView view)
		{
			view.Hide();
			return view.OnEndHideAnimationAsObservable().AsUnitObservable();
		}


		/// <summary>
		/// With handleEventActivation true, the default, the trigger is set first and then the
		/// EventActivator singleton is deactivated. Nothing in this class reactivates it.
		/// </summary>
		public static void Tap(this IButtonView view, bool withSound = true, bool handleEventActivation = true)
		{
			view.GetAnimator().SetTrigger(withSound ? ANIMATION_TRIGGER_NAME_PUMP_WITH_SOUND : ANIMATION_TRIGGER_NAME_PUMP);

			if(handleEventActivation)
			{
				UnityModule.Singleton<UnityModule.EventActivator>.Instance.Deactivate();
			}
		}

		/// <summary>
		/// Wait, Shown and Hidden only set triggers; this class has no clip names or observers for
		/// them.
		/// </summary>
		public static void Wait(this IButtonView view)
		{
			view.GetAnimator().SetTrigger(ANIMATION_TRIGGER_NAME_WAIT);
		}

		public static void Show(this IButtonView view)
		{
			view.GetAnimator().SetTrigger(ANIMATION_TRIGGER_NAME_SHOW);
		}

		public static void Shown(this IButtonView view)
		{
			view.GetAnimator().SetTrigger(ANIMATION_TRIGGER_NAME_SHOWN);
		}

		public static void Hide(this IButtonView view)
		{
			view.GetAnimator().SetTrigger(ANIMATION_TRIGGER_NAME_HIDE);
		}

		public static void Hidden(this IButtonView view)
		{
			view.GetAnimator().SetTrigger(ANIMATION_TRIGGER_NAME_HIDDEN);
		}

		public static IObservable<AnimationEvent> OnBeginTapAnimationAsObservable(this IButtonView view)
		{
			return view.OnBeginAnimationAsObservable().Where((x) => (x.animatorClipInfo.clip.name == ANIMATION_CLIP_NAME_PUMP) || (x.animatorClipInfo.clip.name == ANIMATION_CLIP_NAME_PUMP_WITH_SOUND));
		}

		/// <summary>
		/// Both pump clips pass the filter, so the result does not depend on the withSound value
		/// given to Tap.
		/// </summary>
		public static IObservable<AnimationEvent> OnEndTapAnimationAsObservable(this IButtonView view)
		{
			return view.OnEndAnimationAsObservable().Where((x) => (x.animatorClipInfo.clip.name == ANIMATION_CLIP_NAME_PUMP) || (x.animatorClipInfo.clip.name == ANIMATION_CLIP_NAME_PUMP_WITH_SOUND));
		}

		public static IObservable<AnimationEvent> OnBeginShowAnimationAsObservable(this IButtonView view)
		{
			return view.OnBeginAnimationAsObservable().Where((x) => (x.animatorClipInfo.clip.name == ANIMATION_CLIP_NAME_SHOW));
		}

		public static IObservable<AnimationEvent> OnEndShowAnimationAsObservable(this IButtonView view)
		{
			return view.OnEndAnimationAsObservable().Where((x) => (x.animatorClipInfo.clip.name == ANIMATION_CLIP_NAME_SHOW));
		}

		public static IObservable<AnimationEvent> OnBeginHideAnimationAsObservable(this IButtonView view)
		{
			return view.OnBeginAnimationAsObservable().Where((x) => (x.animatorClipInfo.clip.name == ANIMATION_CLIP_NAME_HIDE));
		}

		public static IObservable<AnimationEvent> OnEndHideAnimationAsObservable(this IButtonView view)
		{
			return view.OnEndAnimationAsObservable().Where((x) => (x.animatorClipInfo.clip.name == ANIMATION_CLIP_NAME_HIDE));
		}

		private static IObservable<AnimationEvent> OnBeginAnimationAsObservable(this IButtonView view)
		{
			return view.GetAnimator().GetComponent<GeneralDispatcher>().OnDispatchBeginAsObservable();
		}

		/// <summary>
		/// The GeneralDispatcher must share the Animator's GameObject; otherwise GetComponent
		/// returns null and calling OnDispatchEndAsObservable on it throws NullReferenceException.
		/// </summary>
		private static IObservable<AnimationEvent> OnEndAnimationAsObservable(this IButtonView view)
		{
			return view.GetAnimator().GetComponent<GeneralDispatcher>().OnDispatchEndAsObservable();
		}

		/// <summary>
		/// Private, so only this class calls it. A view that is not a MonoBehaviour, or whose
		/// GameObject lacks an Animator, throws InvalidOperationException naming the view's type.
		/// Unity's overloaded == makes a destroyed view compare equal to null, so it takes the
		/// first branch.
		/// </summary>
		private static Animator GetAnimator(this IButtonView view)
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
