/*
 * Controller for the third stamp reward scene. Its constructor fills a list with the StampReward3
 * timeline names from Production21 through Clear. OnStart turns off multi-touch, activates the
 * shared EventActivator and starts the StampRewardPresenter specialised for StampReward3 with that
 * list.
 */
using System.Collections.Generic;
using CAFU.Core.Presentation.View;
using JalsaTia.Soltadex.Application.Enumerates;
using JalsaTia.Soltadex.Presentation.Presenter;
using UnityEngine;
using UnityModule;
using StampReward3Entity = JalsaTia.Soltadex.Data.Entity.TimelineEntity.StampReward3;

namespace JalsaTia.Soltadex.Presentation.View.StampReward3
{
    public class Controller : Controller<Controller, StampRewardPresenter<TimelineName.StampReward3, StampReward3Entity>,
        StampRewardPresenter<TimelineName.StampReward3, StampReward3Entity>.Factory>
    {
        /// <summary>
        /// The reference is readonly after construction. Each call to OnStart passes this same list
        /// instance to presenter.Start.
        /// </summary>
        private readonly List<TimelineName.StampReward3> _timelineNames;

        public Controller()
        {
            _timelineNames = new List<TimelineName.StampReward3>
            {
                TimelineName.StampReward3.Production21,
                TimelineName.StampReward3.Production25,
                TimelineName.StampReward3.Production30,
                TimelineName.StampReward3.Get,
                TimelineName.StampReward3.Clear
            };
        }

        protected override void OnStart()
        {
            base.OnStart();
            Input.multiTouchEnabled = false;

            Singleton<EventActivator>.Instance.Activate();
            var presenter = this.GetPresenter<StampRewardPresenter<TimelineName.StampReward3, StampReward3Entity>>();
            presenter.Start(_timelineNames);
        }
    }
}
