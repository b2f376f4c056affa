/*
 * Drives button animations through a view's Animator. Tap fires one of two animator triggers, and
 * the other two methods expose begin and end animation events. Those events come from a
 * GeneralDispatcher component that must sit on the Animator's GameObject.
 */
using System;
using CAFU.Core.Domain.UseCase;
using AccessorUtility;
using UnityEngine;
using UnityModule.AnimationEventDispatcher;

namespace JalsaTia.Top.Domain.UseCase
{

    public class ButtonUseCase : ISingletonUseCase
    {

        private const string AnimationTriggerNameTap = "Tap";
        private const string AnimationTriggerNameTapWithSound = "TapWithSound";

        public void Tap(IAnimatorAccessor view, bool withSound = true)
        {
            // withSound defaults to true, so Tap(view) fires the "TapWithSound" trigger; pass
            // false for the plain "Tap" trigger.
            view.Animator().SetTrigger(withSound ? AnimationTriggerNameTapWithSound : AnimationTriggerNameTap);
        }

        public IObservable<AnimationEvent> OnBeginAnimation(IAnimatorAccessor view)
        {
            return view.Animator().GetComponent<GeneralDispatcher>().OnDispatchBeginAsObservable();
        }

        public IObservable<AnimationEvent> OnEndAnimation(IAnimatorAccessor view)
        {
            return view.Animator().GetComponent<GeneralDispatcher>().OnDispatchEndAsObservable();
        }

    }

}
