/*
 * Base for the avatar part views. It works out the active scene from the runtime class name of the
 * presenter that serves this view. It also converts a pointer's screen position into a world point
 * on this view's rectangle. Subclasses read the scene in Awake or Start to decide whether they
 * stay enabled, destroy themselves or pick a behaviour.
 */
using System;
using CAFU.Core.Presentation.View;
using CAFU.Core.Presentation.Presenter;
using UnityEngine;
using UnityEngine.EventSystems;
using JalsaTia.Belterel.Application.Enumerate;

namespace JalsaTia.Belterel.Presentation.View.Component
{
    public class AvatarBaseView:
        UIBehaviour,
        IAvatarBaseView
    {
        public SceneName GetCurrentSceneName () {
            var presenterName = GetCurrentPresenterName();
            // Matching uses the exact class name, so renaming a presenter class breaks this
            // mapping. Example: a presenter of type MakePresenter gives SceneName.Make. Any name
            // not listed throws NotImplementedException.
            switch (presenterName) {
                case "TitlePresenter":
                    return SceneName.Title;
                case "BaseMakePresenter":
                    return SceneName.BaseMake;
                case "MakePresenter":
                    return SceneName.Make;
                case "StickerPresenter":
                    return SceneName.Sticker;
                case "ResultPresenter":
                    return SceneName.Result;
                default:
                    throw new NotImplementedException();
            }
        }

        public Vector3 GetPosition (UnityEngine.EventSystems.PointerEventData pointerEventData) {
            Vector3 worldPoint;
            // Projects the pointer through Camera.main onto the plane of this RectTransform. The
            // bool success result of the utility is discarded.
            RectTransformUtility.ScreenPointToWorldPointInRectangle( transform as RectTransform, pointerEventData.position, Camera.main, out worldPoint);
            return worldPoint;
        }

        private string GetCurrentPresenterName () {
            // Uses the presenter's concrete runtime type name, not the interface name, which is
            // what GetCurrentSceneName switches on.
            var currentView = this.GetPresenter<IPresenter>();
            return currentView.GetType().Name;
        }
    }
}
