/*
 * Entry point for the message scene. It turns off multi-touch, activates the shared
 * EventActivator, starts the main music through the music presenter, and then loads and starts
 * MessagePresenter.
 */
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Soltadex.Application.Enumerates;
using JalsaTia.Soltadex.Presentation.Presenter;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Soltadex.Presentation.View.Message
{
    public class Controller : Controller<Controller, MessagePresenter, MessagePresenter.Factory>
        {
        protected override void OnStart()
        {
            base.OnStart();
            Input.multiTouchEnabled = false;

            Singleton<EventActivator>.Instance.Activate();

            var musicPresenter = this.GetPresenter<IMusicPresenter<MusicName>>();
            // Music starts before the presenter loads, so it is already playing when
            // MessagePresenter begins.
            musicPresenter.PlayMusic(MusicName.Main, true, true);

            var presenter = this.GetPresenter<MessagePresenter>();
            presenter.Load();
            presenter.Start();
        }
    }
}
