/*
 * Controller for the second stamp reward scene. It prepares the StampReward2 timeline names
 * Production11, Production15, Production20, Get and Clear. On start it turns off multi-touch,
 * activates the EventActivator and gives the list to StampRewardPresenter typed for the
 * StampReward2 timeline entity.
 */
using System.Collections.Generic;
using CAFU.Core.Presentation.View;
using JalsaTia.Soltadex.Application.Enumerates;
using JalsaTia.Soltadex.Presentation.Presenter;
using UnityEngine;
using UnityModule;
using StampReward2Entity = JalsaTia.Soltadex.Data.Entity.TimelineEntity.StampReward2;

namespace JalsaTia.Soltadex.Presentation.View.StampReward2
{
    public class Controller : Controller<Controller, StampRewardPresenter<TimelineName.StampReward2, StampReward2Entity>,
        StampRewardPresenter<TimelineName.StampReward2, StampReward2Entity>.Factory>
    {
        /// <summary>
        /// Set once in the constructor and only read in OnStart. The presenter receives the names
        /// in the order they are listed.
        /// </summary>
        private readonly List<TimelineName.StampReward2> _timelineNames;

        public Controller()
        {
            _timelineNames = new List<TimelineName.StampReward2>
            {
                TimelineName.StampReward2.Production11,
                TimelineName.StampReward2.Production15,
                TimelineName.StampReward2.Production20,
                TimelineName.StampReward2.Get,
                TimelineName.StampReward2.Clear
            };
        }

        protected override void OnStart()
        {
            base.OnStart();
            Input.multiTouchEnabled = false;

            Singleton<EventActivator>.Instance.Activate();
            var presenter = this.GetPresenter<StampRewardPresenter<TimelineName.StampReward2, StampReward2Entity>>();
            presenter.Start(_timelineNames);
        }
    }
}
