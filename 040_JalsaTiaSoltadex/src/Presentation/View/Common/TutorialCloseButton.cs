/*
 * Shows a tutorial close button only once the tutorial for the configured scene has been watched
 * or has just ended, and closes the tutorial when the button is tapped or Escape is pressed. Start
 * reads the watched flag from the additive tutorial presenter. If the tutorial is unwatched, the
 * button stays hidden until the presenter's end-of-tutorial stream fires. An image alpha of
 * exactly 1 counts as the visible state and gates both the animator triggers and the input
 * streams. A close logs an analytics tap event and asks the presenter to play the tutorial hide.
 */
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Soltadex.Application.Enumerates;
using JalsaTia.Soltadex.Presentation.Presenter;
using JalsaTia.Soltadex.Util;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;
using CAFU.Core.Presentation.View;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Soltadex.Presentation.View.Common
{
    public class TutorialCloseButton : UIBehaviour
        , IButtonView
    {

        [SerializeField]
        private Animator _anim;

        /// <summary>
        /// Scene whose tutorial watched flag decides the button's initial state.
        /// </summary>
        [SerializeField]
        private SceneName _name;

        private Image Image { get; set; }

        protected override void Start()
        {
            base.Start();
            this.RegisterEventActivationHandler();

            Image = GetComponent<Image>();

            // A watched tutorial leaves the button shown from the start. Otherwise it stays hidden
            // until the presenter signals the end of the tutorial.
            var watchedTutorial = this.GetPresenter<IAdditiveTutorialPresenter>().GetWatched(_name);

            ChangeEnabled(watchedTutorial);

            if (!watchedTutorial)
            {
                this.GetPresenter<IAdditiveTutorialPresenter>().OnEndTutorialAsObservable
                    .Subscribe(_ =>
                    {
                        ChangeEnabled(true);
                    })
                    .AddTo(this);
            }

            var presenter = this.GetPresenter<IAdditiveTutorialPresenter>();

            // Take(1) limits only the arming pointer-down. After the first press on an opaque
            // image, every value from TapAsObservable closes the tutorial, with no further alpha
            // check.
            this.OnPointerDownAsObservable()
                .Where(_ => GetComponent<Image>().color.a == 1.0f)
                .Take(1)
                .SelectMany(_ => this.TapAsObservable())
                .Subscribe(_ =>
                {
                    JalsaTia.Soltadex.Util.FirebaseAnalytics.Instance
                        .LogEventTap(this.GetPresenter<IAnalyticsPresenter>().AnalyticsSceneName, "close");
                    presenter.PlayTutorialHide();
                })
                .AddTo(this);

            //Androidのみ
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .Where(_ => GetComponent<Image>().color.a == 1.0f)
                .Where(_ => Image.raycastTarget && gameObject.activeSelf)
                .Take(1)
                .SelectMany(_ => this.TapAsObservable())
                .Subscribe(_ =>
                {
                    // The Escape path also requires the image to be a raycast target and the
                    // object to be active, and it logs under its own analytics label.
                    JalsaTia.Soltadex.Util.FirebaseAnalytics.Instance
                        .LogEventTap(this.GetPresenter<IAnalyticsPresenter>().AnalyticsSceneName, "close_android");
                    presenter.PlayTutorialHide();
                })
                .AddTo(this);
        }

        private void ChangeEnabled(bool enabled)
        {
            if (enabled)
            {
                Show();
            }
            else
            {
                Hide();
            }
        }

        /// <summary>
        /// Hide and Show compare alpha to exactly 1 so that a trigger is set only on a change of
        /// state: Hide does nothing on a transparent image, and Show does nothing on an opaque one.
        /// </summary>
        private void Hide()
        {
            if (GetComponent<Image>().color.a == 1.0f)
            {
                _anim.SetTrigger("Hide");
            }
        }

        private void Show()
        {
            if (GetComponent<Image>().color.a != 1.0f)
            {
                _anim.SetTrigger("Show");
            }
        }
    }
}
