/*
 * Entry point for the stamp note scene. It hands the serialized back-button key binding to
 * StampNotePresenter before loading it, then starts the presenter's back-key observation. It
 * forwards every pager offset to OnPageChanged. Unlike most controllers here, it never calls
 * presenter.Start.
 */
using CAFU.Core.Presentation.View;
using CAFU.Pager.Presentation.Presenter;
using JalsaTia.Soltadex.Presentation.Presenter;
using JalsaTia.Soltadex.Presentation.View.Common;
using UniRx;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Soltadex.Presentation.View.StampNote
{
    public class Controller : Controller<Controller, StampNotePresenter, StampNotePresenter.Factory>
    {
        [SerializeField] private BackButtonKeyBind _keybind;

        protected override void OnStart()
        {
            base.OnStart();
            Input.multiTouchEnabled = false;

            Singleton<EventActivator>.Instance.Activate();

            var presenter = this.GetPresenter<StampNotePresenter>();
            // KeyBind is assigned before Load and ObserveEnableBackKeyBind, the calls that follow
            // it.
            presenter.KeyBind = _keybind;
            presenter.Load();

            presenter.ObserveEnableBackKeyBind();
            this.GetPresenter<IPagerPresenter>().GetPagerOffsetAsObservable()
                .Subscribe(n =>
                {
                    presenter.OnPageChanged(n);
                });
        }
    }
}
