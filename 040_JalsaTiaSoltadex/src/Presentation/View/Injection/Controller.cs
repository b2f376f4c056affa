/*
 * Starts the injection scene. It loads the presenter, hands it the bacteria animators, and then
 * waits for the first end-of-disinfection signal. On that signal it plays the bacteria voice,
 * stops sheet dragging and plays the injection. The presenter is started last.
 */
using System.Collections.Generic;
using JalsaTia.Soltadex.Presentation.Presenter;
using JalsaTia.Soltadex.Presentation.View.Injection;
using UniRx;
using UnityEngine;
using UnityModule;
using CAFU.Core.Presentation.View;

namespace JalsaTia.Soltadex.Presentation.View.Injection
{
    public class Controller : Controller<Controller, InjectionPresenter, InjectionPresenter.Factory>
    {
        /// <summary>
        /// 注入時に表示される残った菌のアニメーターリスト
        /// </summary>
        [SerializeField]
        private List<Animator> _bacteriaAnimators;

        /// <summary>
        /// 菌の声のAudioSource
        /// </summary>
        [SerializeField]
        private AudioSource _audioSourceBacteriaVoice;

        protected override void OnStart()
        {
            base.OnStart();

            Input.multiTouchEnabled = false;
            EventActivator.Instance.Activate();

            var presenter = this.GetPresenter<InjectionPresenter>();

            presenter.Load();

            presenter.BacteriaAnimators = _bacteriaAnimators;
            // Take(1) ends this subscription after the first signal, so later signals change
            // nothing here. Setting CanDragSheet to false stops every drag handler in the sheet,
            // because each one filters on that flag.
            presenter.EndDisinfectionSubject.Take(1).Subscribe(_ =>
            {
                _audioSourceBacteriaVoice.Play();
                presenter.CanDragSheet = false;
                presenter.PlayInjection();
            });

            presenter.Start();
        }
    }
}
