/*
 * Controls the wrap result scene. On start it logs a "wrap_result" show event, plays the Main
 * music with both flags true, and plays the start voice through the presenter. On destroy it
 * notifies the presenter first, then destroys the shared DishTypeUseCase instance held by Factory,
 * and calls base.OnDestroy last.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Galrodex.Domain.UseCase;
using CAFU.Core.Utility;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Galrodex.Domain.Enumerates;
using JalsaTia.Galrodex.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Galrodex.Utility;

namespace JalsaTia.Galrodex.Presentation.View.WrapResult
{
    public class Controller : Controller<
        Controller,
        WrapResultPresenter,
        WrapResultPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();
            FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventShow("wrap_result");
            this.GetPresenter().PlayMusic(MusicName.Main, true, true);
            this.GetPresenter().PlayStartVoice();
        }

        protected override void OnDestroy()
        {
            this.GetPresenter().OnDestroyController();
            // Clearing this factory instance means the next scene that asks for it gets a new one.
            Factory<DishTypeUseCase>.Destroy();
            base.OnDestroy();
        }
    }
}
