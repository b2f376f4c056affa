/*
 * Turns on this menu button once the menu's show director stops, by enabling its ButtonTransition
 * and the image raycast target, and reports the serialized analytics name to MenuPresenter on each
 * pointer-down made while the image accepts raycasts.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.ButtonTransition.Presentation.View;
using JalsaTia.Soltadex.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Soltadex.Presentation.View.Menu
{
    public class Button : UIBehaviour, IButtonView
    {
        /// <summary>
        /// Label passed unchanged to MenuPresenter.OnButtonTapped on each reported press.
        /// </summary>
        [SerializeField] private string _analyticsName;
        [SerializeField] private Image _buttonImage;

        private void Start()
        {
            this.GetPresenter<MenuPresenter>()
                .GetShowDirector()
                .OnBehaviourStopAsObservable()
                .Subscribe(_ => { EnableButton(); })
                .AddTo(this);

            // Presses count only while the image accepts raycasts, so the same flag that
            // EnableButton sets also gates analytics.
            this.OnPointerDownAsObservable()
                .Where(_ => _buttonImage.raycastTarget)
                .Subscribe(_ => SendAnalytics())
                .AddTo(this);
        }

        private void EnableButton()
        {
            GetComponent<ButtonTransition>().enabled = true;
            _buttonImage.raycastTarget = true;
        }

        private void SendAnalytics()
        {
            this.GetPresenter<MenuPresenter>()
                .OnButtonTapped(_analyticsName);
        }
    }
}
