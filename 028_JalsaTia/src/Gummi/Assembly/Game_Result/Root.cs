/*
 * Runs the result scene. It exposes itself through a static Instance, logs the round's outcome on
 * Start, shows the banner and the menu and next buttons, and offers two exits. ShowButtons runs
 * directly or after the banner hides. PlayNextGame keeps the game scene and unloads only this one,
 * while ShowPackageScene leaves through the loading screen. Both exits reset the Game manager
 * first.
 */
using System;
using UnityEngine;
using CAFU.Core.Utility;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Common.Banner;
using JalsaTia.Common.Dialog;
using JalsaTia.Common.Loading;
using JalsaTia.Common.ParentalGate;
using JalsaTia.Common.PavilionLoader;
using JalsaTia.Common.PavilionLoader.Domain.UseCase;
using JalsaTia.Gummi.Library;
using JalsaTia.Gummi.Model;
using JalsaTia.Gummi.Manager;
using System.Linq;

namespace JalsaTia.Gummi.Assembly.Game_Result
{
    public class Root : MonoBehaviour
    {
        // UnityEditor

        [SerializeField] private GameObject goButtonMenu;
        /// <summary>
        /// Resolved lazily from the serialized object and cached; goButtonMenu must carry a
        /// ButtonMenu component.
        /// </summary>
        public ButtonMenu ButtonMenu
        {
            get
            {
                if(buttonMenu==null)
                {
                    buttonMenu = goButtonMenu.GetComponent<ButtonMenu>();
                }

                return buttonMenu;
            }
        }
        private ButtonMenu buttonMenu;

        [SerializeField] private GameObject goButtonNext;
        /// <summary>
        /// Resolved lazily from the serialized object and cached; ShowButtons may deactivate its
        /// game object.
        /// </summary>
        public ButtonNext ButtonNext
        {
            get
            {
                if(buttonNext==null)
                {
                    buttonNext = goButtonNext.GetComponent<ButtonNext>();
                }

                return buttonNext;
            }
        }
        private ButtonNext buttonNext;

        private const string CUSTOM_URL_SCHEMA = "jalsatia://";

        // prefs key

        private const string PREFS_KEY_DIRECT_LAUNCH = "DirectLaunch";

        private static Root instance;
        public static Root Instance
        {
            get
            {
                return instance;
            }
        }

        // Unity

        void Awake()
        {
            instance = this;

            Input.multiTouchEnabled = false;
        }

        /// <summary>
        /// Logs the package id, wave, retry count, stars and moves once per result, before any exit
        /// resets the Game manager.
        /// </summary>
        void Start()
        {
            // 遊戯回数集計
            FirebaseAnalytics.LogEventResult(
                "gummi",
                "game",
                Model.Manager.Instance.SelectedPackage.Id,
                UnityModule.Singleton<Manager.Game>.Instance.Stage.Wave,
                UnityModule.Singleton<Manager.Game>.Instance.RetryCount,
                UnityModule.Singleton<Manager.Game>.Instance.Stars.StarCount,
                UnityModule.Singleton<Manager.Game>.Instance.MovesCount
            );
        }

        void Update()
        {

        }

        void OnDestroy()
        {
            instance = null;
        }

        // Other

        public void ShowBanner()
        {
            // バナー表示

            new Common.Banner.Manager()
            {
                OnClickBanner = () =>
                {
                    // Reads the redirect URL from the banner held by the shared Banners model at
                    // the moment of the click.
                    var redirectURL = Common.Banner.Model.Banners.Instance.Banner.RedirectURL;

                    var factory = (CAFU.Core.Utility.Factory<Common.PavilionLoader.Domain.UseCase.PavilionLoaderUseCase>)new Common.PavilionLoader.Domain.UseCase.PavilionLoaderUseCase.Factory();
                    var pavilionLoader = factory.Create();

                    // new Uri throws UriFormatException for a relative or malformed string, so the
                    // redirect URL must be absolute.
                    var uri = new Uri(redirectURL);
                    // Links in a custom schema that the loader recognizes stay inside the app,
                    // after the game is reset and materials are cleared. Any other link opens
                    // externally, and only from the parental gate's OnShow callback.
                    if(pavilionLoader.IsIncludedCustomSchema(uri))
                    {
                        UnityModule.Singleton<Manager.Game>.Instance.Reset();

                        UnityJellySprite.ClearMaterials();

                        pavilionLoader.LoadWithURI(uri);
                    }
                    else
                    {
                        new Common.ParentalGate.Manager()
                        {
                            OnShow = () => {
                                // 外部URIを開く
                                Application.OpenURL(redirectURL);
                            }
                        }.Show();
                    }
                },
                OnAfterHide = () => {
                    // The buttons appear only after the banner hides.
                    ShowButtons();
                }
            }.Show(Common.Banner.Model.PlaceCode.Gummi);
        }

        public void ShowButtons()
        {
            // Re-enables the input that the buttons deactivate when tapped.
            UnityModule.Singleton<UnityModule.EventActivator>.Instance.Activate();

            ButtonMenu.Show();
            // Next is hidden when Wave equals the package's stage count. If waves run 1 to N, this
            // means the last stage; for example, with 10 stages, wave 10 hides it.
            if(UnityModule.Singleton<Manager.Game>.Instance.Stage.Wave!=Model.Manager.Instance.SelectedPackage.StageList.Count)
            {
                ButtonNext.Show();
            }
            else
            {
                ButtonNext.gameObject.SetActive(false);
            }
        }

        public void PlayNextGame()
        {
            // Reset and the retry counter run before the lookup, so they take effect even when no
            // next stage is found and the method returns.
            UnityModule.Singleton<Manager.Game>.Instance.Reset();
            UnityModule.Singleton<Manager.Game>.Instance.RetryCount = 0;

            var currentStageNumber = UnityModule.Singleton<Manager.Game>.Instance.Stage.Wave;
            // Looks for the stage whose Wave is exactly one higher; a gap in wave numbers gives
            // null.
            var nextStage = Model.Manager.Instance.SelectedPackage.StageList.Find(x => x.Wave==currentStageNumber+1);
            if(nextStage==null)
            {
                return;
            }

            UnityModule.Singleton<Manager.Game>.Instance.Stage = nextStage;
            // The new stage is handed to the Game manager, then only the result scene is unloaded,
            // so the game scene underneath stays loaded.
            UnityModule.Singleton<Manager.Game>.Instance.ShowStage();

            UnityModule.ProjectManagement.Manager.Instance.GetProjectLoader("Gummi").UnloadScene(
                    "Gummi_Game_Result"
                );
        }

        public void ShowPackageScene()
        {
            UnityModule.Singleton<Manager.Game>.Instance.Reset();

            // Materials are cleared through the static loading callback rather than immediately,
            // then the loading screen is shown with the game and result scenes listed.
            JalsaTia.Common.Loading.Manager.OnEnd = () => {
                UnityJellySprite.ClearMaterials();
            };

            new JalsaTia.Common.Loading.Manager().Show(
                "Gummi",
                "Gummi_Package",
                new string[]{
                    "Gummi_Game",
                    "Gummi_Game_Result"
                }
            );
        }
    }
}
