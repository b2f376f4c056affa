/*
 * Extension methods that let a base-make presenter choose which track animations its timelines
 * play for a given Animator, and pass eye-area drag state to its drag use case. The Set*Animation
 * methods pick a track name, either by side or a fixed name, and hand it to
 * SetGenericBindingByTrackName together with the timeline name and the Animator. The eye methods
 * forward to DragApplyBaseMakeUseCase, and the parameterless InsideEyes reads that use case's
 * state back.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Belterel.Application.Enumerate;
using static JalsaTia.Belterel.Application.Enumerate.TimelineName;
using JalsaTia.Belterel.Domain.UseCase;
using UnityEngine;

namespace JalsaTia.Belterel.Presentation.Presenter.Component
{
    public static class IAvatarBaseMakePresenterExtension
    {
        #region AvatarEyeblows for Finish Timeline

        /// <summary>
        /// 右・左で利用するアニメーションを差し替える
        /// </summary>
        public static void SetAvatarEyeblowsAnimation(this IAvatarBaseMakePresenter presenter, DirectionType directionType, Animator animator)
        {
            // Only Right and Left are handled. Any other DirectionType value throws
            // NotImplementedException, so callers must pass one of the two sides. Both sides bind
            // into the MoistIncorrect timeline and differ only in track name; for example, Left
            // binds AvatarEyeblowLeft.
            switch (directionType)
            {
                case DirectionType.Right:
                    presenter.SetGenericBindingByTrackName(BaseMake.MoistIncorrect, "AvatarEyeblowRight", animator);
                    break;
                case DirectionType.Left:
                    presenter.SetGenericBindingByTrackName(BaseMake.MoistIncorrect, "AvatarEyeblowLeft", animator);
                    break;
                default:
                    throw new NotImplementedException();
            }
        }

        #endregion

        #region AvatarEyeblowsSad for Finish Timeline

        /// <summary>
        /// Sad 右・左で利用するアニメーションを差し替える
        /// </summary>
        public static void SetAvatarSadEyeblowsAnimation(this IAvatarBaseMakePresenter presenter, DirectionType directionType, Animator animator)
        {
            // Makes the same side choice in the same MoistIncorrect timeline as the plain eyebrow
            // method, but with the Sad track names. Other values also throw.
            switch (directionType)
            {
                case DirectionType.Right:
                    presenter.SetGenericBindingByTrackName(BaseMake.MoistIncorrect, "AvatarEyeblowSadRight", animator);
                    break;
                case DirectionType.Left:
                    presenter.SetGenericBindingByTrackName(BaseMake.MoistIncorrect, "AvatarEyeblowSadLeft", animator);
                    break;
                default:
                    throw new NotImplementedException();
            }
        }
        #endregion

        #region AvatarEyes for Finish Timeline

        public static void SetAvatarEyesAnimation(this IAvatarBaseMakePresenter presenter, DirectionType directionType, Animator animator)
        {
            // Eyes bind into the ClearMoist timeline rather than MoistIncorrect. Right maps to
            // AvatarEyeRight, Left maps to AvatarEyeLeft, and anything else throws.
            switch (directionType)
            {
                case DirectionType.Right:
                    presenter.SetGenericBindingByTrackName(BaseMake.ClearMoist, "AvatarEyeRight", animator);
                    break;
                case DirectionType.Left:
                    presenter.SetGenericBindingByTrackName(BaseMake.ClearMoist, "AvatarEyeLeft", animator);
                    break;
                default:
                    throw new NotImplementedException();
            }
        }
        #endregion

        #region AvatarLips for Finish Timeline

        /// <summary>
        /// Binds the one Animator to the AvatarLipsSmile track in three timelines (ShowMilk,
        /// ClearLotion and ClearMoist), so all three drive the same lips animation. No side is
        /// involved.
        /// </summary>
        public static void SetAvatarLipsAnimation(this IAvatarBaseMakePresenter presenter, Animator animator)
        {
            presenter.SetGenericBindingByTrackName(BaseMake.ShowMilk, "AvatarLipsSmile", animator);
            presenter.SetGenericBindingByTrackName(BaseMake.ClearLotion, "AvatarLipsSmile", animator);
            presenter.SetGenericBindingByTrackName(BaseMake.ClearMoist, "AvatarLipsSmile", animator);
        }
        #endregion

        #region IAvatarBaseMakeUseCase
        /// <summary>
        /// Reports that a drag entered the eye area on the given side; the paired OutsideEyes
        /// reports that it left.
        /// </summary>
        public static void InsideEyes(this IAvatarBaseMakePresenter presenter, DirectionType directionType)
        {
            presenter.DragApplyBaseMakeUseCase.InsideEyes(directionType);
        }

        public static void OutsideEyes(this IAvatarBaseMakePresenter presenter, DirectionType directionType)
        {
            presenter.DragApplyBaseMakeUseCase.OutsideEyes(directionType);
        }

        /// <summary>
        /// 目のエリア内かいなか
        /// </summary>
        public static bool InsideEyes(this IAvatarBaseMakePresenter presenter)
        {
            // This overload takes no side and only reads the use case's current flag through
            // GetIsInsideEyes; it changes nothing.
            return presenter.DragApplyBaseMakeUseCase.GetIsInsideEyes();
        }
        #endregion
    }
}
