/*
 * Runs the record description scene. It starts the main music and plays the Show timeline. When
 * Show stops, the EventActivator is activated. A hide event from the presenter plays the Hide
 * timeline, and Hide stopping unloads the scene. ViewExtension lets every view in this namespace
 * reach this controller's presenter.
 */
using UnityEngine;
using UnityModule;
using CAFU.Core.Presentation.Model;
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Brinenex.Domain.Enumerates;
using JalsaTia.Brinenex.Presentation.Presenter;
using JalsaTia.Brinenex.Data.Entity;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Brinenex.Presentation.View.RecordDescription
{
    public class Controller : Controller<Controller, RecordDescriptionPresenter, RecordDescriptionPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            MusicPresenterExtension.PlayMusic(this.Presenter, MusicName.Main, true, true);

            // Show is started before the stop subscriptions below are made, so event activation
            // waits until the intro timeline has finished.
            this.Presenter.GetPlayableDirector(TimelineName.Record_Description.Show).Play();

            this.Presenter.OnHideAsObservable()
                .Subscribe(_ =>
                {
                    this.Presenter.GetPlayableDirector(TimelineName.Record_Description.Hide).Play();
                });

            this.Presenter.GetPlayableDirector(TimelineName.Record_Description.Hide).OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    this.Presenter.UnloadScene();
                });

            this.Presenter.GetPlayableDirector(TimelineName.Record_Description.Show).OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    Singleton<EventActivator>.Instance.Activate();
                });
        }
    }

    public static class ViewExtension
    {
        /// <summary>
        /// Reads the presenter through the controller's static Instance, so it only works while
        /// that controller instance exists.
        /// </summary>
        public static RecordDescriptionPresenter GetPresenter(this IView view)
        {
            return Controller<Controller, RecordDescriptionPresenter, RecordDescriptionPresenter.Factory>.Instance.Presenter;
        }
    }
}
