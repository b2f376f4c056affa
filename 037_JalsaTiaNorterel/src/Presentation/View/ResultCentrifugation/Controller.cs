/*
 * Starts the centrifugation result scene. It picks a count timeline from the number of digits in
 * the total score, and stores a high score whenever the presenter reports a new record. It then
 * starts the scene with that timeline and plays the result music at pitch 1. ViewExtension gives
 * views here the presenter through the controller's static Instance.
 */
using System.Collections.Generic;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using JalsaTia.Norterel.Application;
using JalsaTia.Norterel.Presentation.Presenter;
using JalsaTia.Norterel.Presentation.Presenter.Centrifugation;
using UniRx;
using UnityEngine;
using CAFU.Music.Presentation.Presenter;
using UnityModule;

namespace JalsaTia.Norterel.Presentation.View.ResultCentrifugation
{
    public class Controller : Controller<Controller, ResultCentrifugationPresenter, ResultCentrifugationPresenter.Factory>
    {
        [SerializeField]
        private List<GameObject> CountTimelineAssets;

        protected override void OnStart()
        {
            base.OnStart();
            Input.multiTouchEnabled = false;
            Singleton<EventActivator>.Instance.Activate();

            // The digit count picks the timeline. One digit uses index 2, two digits use index 1,
            // and any other length uses index 0. A score of 57 has two digits and takes index 1,
            // so the list needs at least three entries.
            var timelineAsset = CountTimelineAssets[0];
            var count = this.GetPresenter().TotalScore().ToString().Length;
            if (count == 2) {
                timelineAsset = CountTimelineAssets[1];
            } else if (count == 1) {
                timelineAsset = CountTimelineAssets[2];
            }

            // Only true values pass, so a false report never overwrites the high score.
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
        public static ResultCentrifugationPresenter GetPresenter(this IView view)
        {
            return Controller<Controller, ResultCentrifugationPresenter, ResultCentrifugationPresenter.Factory>.Instance.Presenter;
        }
    }
}
