/*
 * Controller for the first stamp reward scene. It builds a fixed list of StampReward1 timeline
 * names when constructed. On start it turns off multi-touch, activates the shared EventActivator
 * and passes that list to the generic StampRewardPresenter bound to the StampReward1 timeline
 * entity.
 */
using System.Collections.Generic;
using CAFU.Core.Presentation.View;
using JalsaTia.Soltadex.Application.Enumerates;
using JalsaTia.Soltadex.Presentation.Presenter;
using UnityEngine;
using UnityModule;
using StampReward1Entity = JalsaTia.Soltadex.Data.Entity.TimelineEntity.StampReward1;

namespace JalsaTia.Soltadex.Presentation.View.StampReward1
{
    public class Controller : Controller<Controller, StampRewardPresenter<TimelineName.StampReward1, StampReward1Entity>,
        StampRewardPresenter<TimelineName.StampReward1, StampReward1Entity>.Factory>
    {
        /// <summary>
        /// The field is readonly, so the reference is fixed at construction. This same list, in its
        /// written order, is what Start hands to the presenter.
        /// </summary>
        private readonly List<TimelineName.StampReward1> _timelineNames;

        public Controller()
        {
            _timelineNames = new List<TimelineName.StampReward1>
            {
                TimelineName.StampReward1.Production1,
                TimelineName.StampReward1.Production5,
                TimelineName.StampReward1.Production10,
                TimelineName.StampReward1.Get,
                TimelineName.StampReward1.Clear
            };
        }

        protected override void OnStart()
        {
            base.OnStart();
            Input.multiTouchEnabled = false;

            Singleton<EventActivator>.Instance.Activate();
            var presenter = this.GetPresenter<StampRewardPresenter<TimelineName.StampReward1, StampReward1Entity>>();
            presenter.Start(_timelineNames);
        }
    }
}
