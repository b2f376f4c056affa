/*
 * Runs the record permission scene. It activates events at once, logs a show event tagged with the
 * selected pack and word type, and plays the Show timeline. A close click plays HideB, and the
 * scene unloads when HideB stops.
 */
using CAFU.Core.Presentation.Model;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Brinenex.Presentation.Presenter;
using JalsaTia.Brinenex.Domain.Enumerates;
using UnityEngine.UI;
using System;
using JalsaTia.Brinenex.Data.Entity;
using UnityModule;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Brinenex.Utility;

namespace JalsaTia.Brinenex.Presentation.View.RecordPermission
{
    public class Controller : Controller<Controller, RecordPermissionPresenter, RecordPermissionPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            // Unlike the description scene, activation happens at start instead of waiting for the
            // Show timeline to stop.
            Singleton<EventActivator>.Instance.Activate();

            FirebaseAnalytics.Instance.LogEventShow(
                "record_permission",
                Presenter.GetSelectedPackType(),
                Presenter.GetSelectedWordType()
            );

            this.Presenter.GetPlayableDirector(TimelineName.Record_Permission.Show).Play();

            // Clicks from ButtonClose reach this subscription through the presenter, and each
            // click replays HideB. The unload is driven by HideB stopping, not by the click
            // itself.
            this.Presenter.OnClickButtonCloseAsObservable()
                .Subscribe(_ =>
                {
                    this.Presenter.GetPlayableDirector(TimelineName.Record_Permission.HideB).Play();
                });

            this.Presenter.GetPlayableDirector(TimelineName.Record_Permission.HideB).OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    this.Presenter.UnloadScene();
                });
        }
    }

    public static class ViewExtension
    {
        /// <summary>
        /// Resolves through the controller's static Instance, so the presenter is available only
        /// while that controller instance exists.
        /// </summary>
        public static RecordPermissionPresenter GetPresenter(this IView view)
        {
            return Controller<Controller, RecordPermissionPresenter, RecordPermissionPresenter.Factory>.Instance.Presenter;
        }
    }
}
