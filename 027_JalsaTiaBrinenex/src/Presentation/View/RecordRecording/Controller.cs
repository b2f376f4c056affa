/*
 * Runs the recording scene. It pauses the music, has the presenter set up recording and plays the
 * Show timeline. Recording starts when Show stops. When the presenter reports that recording has
 * finished, the Hide timeline plays, and Hide stopping unloads the scene.
 */
using CAFU.Core.Presentation.Model;
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Brinenex.Presentation.Presenter;
using JalsaTia.Brinenex.Domain.Enumerates;
using UnityEngine.UI;
using JalsaTia.Brinenex.Data.Entity;
using UnityEngine.Playables;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Brinenex.Presentation.View.RecordRecording
{
    public class Controller : Controller<Controller, RecordRecordingPresenter, RecordRecordingPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            MusicPresenterExtension.PauseMusic(this.Presenter);

            this.Presenter.SetupRecording();

            this.Presenter.GetPlayableDirector(TimelineName.Record_Recording.Show).Play();

            this.Presenter.OnFinishRecordingAsObservable()
                .Subscribe(_ =>
                {
                    this.Presenter.GetPlayableDirector(TimelineName.Record_Recording.Hide).Play();
                });

            // Recording waits for Show to stop, the same moment this scene's ProgressIndicator
            // starts its 3 second tween.
            this.Presenter.GetPlayableDirector(TimelineName.Record_Recording.Show).OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    this.Presenter.StartRecording();
                });

            // The unload follows Hide stopping, not the finish event itself, so the hide animation
            // completes first.
            this.Presenter.GetPlayableDirector(TimelineName.Record_Recording.Hide).OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    this.Presenter.UnloadScene();
                });
        }
    }

    public static class ViewExtension
    {
        /// <summary>
        /// Resolves through the controller's static Instance, so it only works while this scene's
        /// controller exists.
        /// </summary>
        public static RecordRecordingPresenter GetPresenter(this IView view)
        {
            return Controller<Controller, RecordRecordingPresenter, RecordRecordingPresenter.Factory>.Instance.Presenter;
        }
    }
}
