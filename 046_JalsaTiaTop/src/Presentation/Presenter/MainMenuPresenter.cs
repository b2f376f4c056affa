/*
 * Handles the main menu's buttons: each tap except close logs an analytics event, then either
 * loads the parent menu scene additively or routes the mail and terms actions through
 * OpenExternalLink. Close requests go to MenuUseCase, whose close stream is re-exposed as
 * OnCloseMenuAsObservable; unloading the Main_Menu scene is a separate call, HidenMenu. Both use
 * cases are set only by Factory.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Top.Application;
using JalsaTia.Top.Application.Enumerate;
using JalsaTia.Top.Domain.UseCase;
using System.Linq;
using UniRx;
using UnityEngine.SceneManagement;
using FaFramework = JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<JalsaTia.Top.Utility.FirebaseAnalytics>;

namespace JalsaTia.Top.Presentation.Presenter
{
    using Constant = JalsaTia.Top.Application.Constant;
    public class MainMenuPresenter : IExternalLinkHandlablePresenter, IParentalGateControllablePresenter
    {
        /// <summary>
        /// Reads MenuUseCase on each access, so subscribing before Factory has initialised the
        /// instance throws.
        /// </summary>
        public IObservable<Unit> OnCloseMenuAsObservable => MenuUseCase.OnCloseAsObservable;
        public IRoutingUseCase RoutingUseCase { get; private set; }
        private IMenuUseCase MenuUseCase { get; set; }

        public void OnTapButtonClose()
        {
            MenuUseCase.Close();
        }

        public void OnTapButtonInquiry()
        {
            FaFramework.Instance.LogEventTap("main_menu", "button_inquiry");
            // The mail action is not run here; it is passed to OpenExternalLink together with the
            // labels top and inquiry.
            this.OpenExternalLink(() =>
            {
                MenuUseCase.SendMail();
            }, "top", "inquiry");
        }

        public void OnTapButtonParent()
        {
            FaFramework.Instance.LogEventTap("main_menu", "button_parent");
            RoutingUseCase.LoadScene(SceneName.Main_Menu_Parent, LoadSceneMode.Additive);
        }

        public void OnTapButtonTerms()
        {
            FaFramework.Instance.LogEventTap("main_menu", "button_terms");
            this.OpenExternalLink(() =>
            {
                MenuUseCase.ShowTermsOfService();
            }, "top", "terms");
        }

        public void HidenMenu()
        {
            RoutingUseCase.UnloadScene(SceneName.Main_Menu);
        }

        public bool LoadedAdditiveScene()
        {
            // True when any scene listed for Main_Menu in AdditiveSceneListMap is currently
            // loaded; Any stops at the first loaded scene and returns false for an empty list.
            return Constant.AdditiveSceneListMap[SceneName.Main_Menu]
                .Any(sceneName =>
                {
                    return RoutingUseCase.HasLoaded(sceneName);
                });
        }

        public class Factory : DefaultPresenterFactory<MainMenuPresenter>
        {
            protected override void Initialize(MainMenuPresenter instance)
            {
                base.Initialize(instance);
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.MenuUseCase = new MenuUseCase.Factory().Create();
            }
        }
    }
}
