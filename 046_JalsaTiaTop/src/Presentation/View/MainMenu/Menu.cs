/*
 * Plays the main menu's show and hide animations. Start sets the Show trigger, and each close
 * signal from the presenter sets Hide. When the GeneralDispatcher reports an animation dispatch
 * end, the presenter's HidenMenu is called.
 */
using UniRx;
using UnityEngine;
using CAFU.Core.Presentation.View;
using JalsaTia.Top.Presentation.View.MainMenu;
using JalsaTia.Top.Presentation.View;
using UnityModule.AnimationEventDispatcher;

namespace JalsaTia.Top.Presentation.View.MainMenu
{
    public class Menu : MonoBehaviour, IView
    {
		/// <summary>
		/// Trigger names must match the Animator's parameters.
		/// </summary>
		const string AnimationTriggerNameShow = "Show";
		const string AnimationTriggerNameHide = "Hide";

        void Start()
        {
            // Showアニメーション予約
            GetComponent<Animator>().SetTrigger(AnimationTriggerNameShow);

            // AnimationEventMessenger
            GetComponent<GeneralDispatcher>()
                .OnDispatchEndAsObservable()
                .Subscribe(_ => this.GetPresenter().HidenMenu());

            // Close
            this.GetPresenter().OnCloseMenuAsObservable
                .Subscribe(_ => GetComponent<Animator>().SetTrigger(AnimationTriggerNameHide));
        }
    }
}
