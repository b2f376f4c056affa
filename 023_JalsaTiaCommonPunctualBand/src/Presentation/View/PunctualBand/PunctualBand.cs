/*
 * Abstract MonoBehaviour that instantiates the four prefabs supplied by its presenter as children
 * of its own transform. It turns animation dispatch events on the two bands into use case signals.
 * Subclasses supply the presenter through ResolvePresenter, which is called again for each prefab
 * and for each event, and they decide when to call ShowStart and ShowFinish.
 */
namespace JalsaTia.Common.PunctualBand.Presentation.View.PunctualBand
{
    using System;
    using JalsaTia.Common.PunctualBand.Presentation.Presenter;
    using UniRx;
    using UnityEngine;
    using UnityModule.AnimationEventDispatcher;

    public abstract class PunctualBand : MonoBehaviour, IPunctualBandView
    {
        private const string ANIMATOR_TRIGGER_NAME_SHOW = "Show";

        protected abstract IPunctualBandPresenter ResolvePresenter();

        private GameObject BandStart
        {
            get;
            set;
        }

        private GameObject BandFinish
        {
            get;
            set;
        }

        private GameObject LabelStart
        {
            get;
            set;
        }

        private GameObject LabelFinish
        {
            get;
            set;
        }

        /// <summary>
        /// Each band prefab needs a GeneralDispatcher component. For the start band, its begin and
        /// end dispatch streams become OnBeginStart and OnEndStart; for the finish band, they
        /// become OnBeginFinish and OnEndFinish. The labels get no subscription.
        /// </summary>
        protected virtual void Start()
        {
            this.BandStart = Instantiate(this.ResolvePresenter().GetBandStartPrefab(), this.transform);
            this.BandFinish = Instantiate(this.ResolvePresenter().GetBandFinishPrefab(), this.transform);
            this.LabelStart = Instantiate(this.ResolvePresenter().GetLabelStartPrefab(), this.transform);
            this.LabelFinish = Instantiate(this.ResolvePresenter().GetLabelFinishPrefab(), this.transform);

            this.BandStart.GetComponent<GeneralDispatcher>().OnDispatchBeginAsObservable().Subscribe(_ => this.ResolvePresenter().OnBeginStart());
            this.BandStart.GetComponent<GeneralDispatcher>().OnDispatchEndAsObservable().Subscribe(_ => this.ResolvePresenter().OnEndStart());
            this.BandFinish.GetComponent<GeneralDispatcher>().OnDispatchBeginAsObservable().Subscribe(_ => this.ResolvePresenter().OnBeginFinish());
            this.BandFinish.GetComponent<GeneralDispatcher>().OnDispatchEndAsObservable().Subscribe(_ => this.ResolvePresenter().OnEndFinish());
        }

        /// <summary>
        /// Must run after Start, which creates the instances. Fires the Show trigger on the start
        /// band and the start label together.
        /// </summary>
        protected void ShowStart()
        {
            this.BandStart.GetComponent<Animator>()?.SetTrigger(PunctualBand.ANIMATOR_TRIGGER_NAME_SHOW);
            this.LabelStart.GetComponent<Animator>()?.SetTrigger(PunctualBand.ANIMATOR_TRIGGER_NAME_SHOW);
        }

        /// <summary>
        /// Mirrors ShowStart for the finish band and the finish label.
        /// </summary>
        protected void ShowFinish()
        {
            this.BandFinish.GetComponent<Animator>()?.SetTrigger(PunctualBand.ANIMATOR_TRIGGER_NAME_SHOW);
            this.LabelFinish.GetComponent<Animator>()?.SetTrigger(PunctualBand.ANIMATOR_TRIGGER_NAME_SHOW);
        }
    }
}
