/*
 * Starts the auscultation exam scene. It turns off multitouch, activates event handling, and hands
 * the serialized tap candidates and the find and lost timeline lists to the presenter before
 * loading and starting it.
 */
using System.Collections.Generic;
using CAFU.Core.Presentation.View;
using JalsaTia.Soltadex.Presentation.Presenter;
using UniRx;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Soltadex.Presentation.View.ExamAuscultation
{
    public class Controller : Controller<Controller, ExamAuscultationPresenter, ExamAuscultationPresenter.Factory>
    {
        [SerializeField]
        private List<GameObject> _tapCandidates;

        [SerializeField]
        private List<JalsaTia.Soltadex.Application.Enumerates.TimelineName.ExamAuscultation> _findTimelines;

        [SerializeField]
        private List<JalsaTia.Soltadex.Application.Enumerates.TimelineName.ExamAuscultation> _lostTimelines;

        protected override void OnStart()
        {
            base.OnStart();

            Input.multiTouchEnabled = false;
            EventActivator.Instance.Activate();

            var presenter = this.GetPresenter<ExamAuscultationPresenter>();

            // The three lists are assigned before Load and Start run, so the presenter already
            // holds them when it loads.
            presenter.TapCandidates = _tapCandidates;
            presenter.FindTimelines = _findTimelines;
            presenter.LostTimelines = _lostTimelines;
            presenter.Load();
            presenter.Start();
        }
    }
}
