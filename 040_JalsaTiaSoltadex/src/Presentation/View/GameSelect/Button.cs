/*
 * Game select button that becomes usable when the presenter's show director stops, and reports a
 * single tap to the presenter together with its analytics name. The ButtonTransition enabled flag
 * acts as the gate: it is set true when the show ends.
 */
using JalsaTia.Common.ButtonTransition.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Soltadex.Application.Enumerates;
using JalsaTia.Soltadex.Presentation.Presenter;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using CAFU.Core.Presentation.View;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Soltadex.Presentation.View.GameSelect
{
    public class Button : UIBehaviour
        , IButtonView
    {
        [SerializeField]
        private string analyticsName;

        private void Start()
        {
            var presenter = this.GetPresenter<GameSelectPresenter>();

            presenter.GetShowDirector()
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    EnableButton();
                })
                .AddTo(this);

            // Only the first pointer-down made while the transition is enabled calls
            // OnButtonTapped. Take(1) ignores every later press, and presses made before the show
            // ends are dropped without using up the one tap.
            this.OnPointerDownAsObservable()
                .Where(_ => GetComponent<ButtonTransition>().enabled)
                .Take(1)
                .Subscribe(_ =>
                {
                    presenter.OnButtonTapped(analyticsName);
                })
                .AddTo(this);
        }

        private void EnableButton()
        {
            GetComponent<ButtonTransition>().enabled = true;
        }
    }
}
