/*
 * Presenter for the photography dialog, which PhotographyPresenter loads additively. StartScene
 * plays the Show timeline. Closing plays the Hide timeline and unloads the dialog scene once Hide
 * stops. The nested Factory creates the timeline and routing use cases it needs.
 */
namespace JalsaTia.Obdara.Presentation.Presenter
{
    using CAFU.Core.Presentation.Presenter;
    using CAFU.Core.Utility;
    using CAFU.Routing.Domain.UseCase;
    using CAFU.Timeline.Domain.UseCase;
    using CAFU.Timeline.Presentation.Presenter;
    using JalsaTia.Obdara.Application;
    using JalsaTia.Obdara.Application.Enumerate;
    using static JalsaTia.Obdara.Data.Entity.TimelineEntity;
    using UniRx;
    using UniRx.Triggers;

    public class PhotographyDialogPresenter
        : ITimelinePresenter<TimelineName.PhotographyDialog, PhotographyDialog>
    {
        #region UseCases

        public RoutingUseCase RoutingUseCase { get; set; }

        public ITimelineUseCase<TimelineName.PhotographyDialog, PhotographyDialog> TimelineUseCase { get; private set; }

        #endregion

        public void StartScene()
        {
            var pd = this.GetPlayableDirector(TimelineName.PhotographyDialog.Show);
            pd.Play();
        }

        public void OnClickButtonClose()
        {
            var pd = this.GetPlayableDirector(TimelineName.PhotographyDialog.Hide);
            pd.Play();

            // The unload waits for the Hide director's stop event so the hide animation can finish
            // before the scene is removed. The subscription is made right after Play, ahead of
            // that stop event.
            pd.OnBehaviourStopAsObservable()
              .Subscribe(_ => this.RoutingUseCase.UnloadScene(SceneName.Photography_Dialog.GetFullQualifiedSceneName()));
        }
        
        public class Factory
            : DefaultPresenterFactory<PhotographyDialogPresenter>
        {
            protected override void Initialize(PhotographyDialogPresenter instance)
            {
                base.Initialize(instance);
                // Both use cases are assigned after base.Initialize; StartScene and
                // OnClickButtonClose depend on them being set.
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.PhotographyDialog, PhotographyDialog>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
            }
        }
    }
}
