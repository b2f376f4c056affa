/*
 * Starts the malt-catch result scene. It picks a count timeline from the digit count of the total
 * score, and saves a high score when the presenter reports a new record. It then starts the scene
 * with that timeline and plays the result music at pitch 1. ViewExtension gives views here the
 * presenter through the controller's static Instance.
 */
using System.Collections.Generic;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using JalsaTia.Norterel.Application;
using JalsaTia.Norterel.Presentation.Presenter;
using JalsaTia.Norterel.Presentation.Presenter.MaltCatch;
using UniRx;
using UnityEngine;
using CAFU.Music.Presentation.Presenter;
using UnityModule;

namespace JalsaTia.Norterel.Presentation.View.ResultMaltCatch
{
    public class Controller : Controller<Controller, ResultMaltCatchPresenter, ResultMaltCatchPresenter.Factory>
    {
        [SerializeField]
        private List<GameObject> CountTimelineAssets;

        protected override void OnStart()
        {
            base.OnStart();
            Input.multiTouchEnabled = false;
            Singleton<EventActivator>.Instance.Activate();

            // The digit count picks the timeline. A one-digit score such as 7 uses index 2, two
            // digits use index 1, and longer scores keep index 0, so at least three entries are
            // read.
            var timelineAsset = CountTimelineAssets[0];
            var count = this.GetPresenter().TotalScore().ToString().Length;
            if (count == 2) {
                timelineAsset = CountTimelineAssets[1];
            } else if (count == 1) {
                timelineAsset = CountTimelineAssets[2];
            }

            // False values are filtered out, so SetHighScore runs only for a new record.
            this.GetPresenter().OnChangeNewRecord
                .Where(x => x)
                .Subscribe(_ => this.GetPresenter<INewRecordPresenter>().SetHighScore())
                .AddTo(this);

            this.GetPresenter().StartScene(timelineAsset);
            this.GetPresenter().SetPitch(1);
            this.GetPresenter().PlayMusic(MusicName.Result);
        }
    }

    public static class ViewExtension
    {
        public static ResultMaltCatchPresenter GetPresenter(this IView view)
        {
            return Controller<Controller, ResultMaltCatchPresenter, ResultMaltCatchPresenter.Factory>.Instance.Presenter;
        }
    }
}
