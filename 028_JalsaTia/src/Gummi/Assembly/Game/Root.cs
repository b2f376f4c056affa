/*
 * Runs the game scene's top-level flow. It exposes itself through a static Instance between Awake
 * and OnDestroy, starts delayed music, loads the result and tutorial scenes additively, lifts the
 * blocking mask and handles leaving the game. Escape opens a confirmation dialog unless a tutorial
 * or the dialog is already up. Confirming resets the Game manager and goes to the package scene
 * through the loading screen; declining or closing clears the dialog flag and StopGame and
 * reactivates input. The Game singleton's Stage must be set before Escape or ShowGameResult, since
 * both read it.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using CAFU.Core.Utility;
using UniRx;
using JalsaTia.Common.Banner;
using JalsaTia.Common.Dialog;
using JalsaTia.Common.Loading;
using JalsaTia.Common.PavilionLoader;
using JalsaTia.Common.PavilionLoader.Domain.UseCase;
using JalsaTia.Gummi.Library;
using JalsaTia.Gummi.Manager;
using JalsaTia.Gummi.Model;

namespace JalsaTia.Gummi.Assembly.Game
{
    public class Root : MonoBehaviour
    {
        // Debug

        const string DEBUG_STAGE = @"{""id"": 13,""name"": ""ベリーミックス/むずかしい/3面"",""wave"": 3,""best_move_count"": 7,""start_positions"": [{ ""id"": 80, ""x"": 2, ""y"": 1, ""flavor_code"": ""red"" },{ ""id"": 79, ""x"": 2, ""y"": 0, ""flavor_code"": ""pink"" },{ ""id"": 78, ""x"": 0, ""y"": 1, ""flavor_code"": ""pink"" },{ ""id"": 77, ""x"": 0, ""y"": 0, ""flavor_code"": ""red"" }],""finish_positions"": [{ ""id"": 84, ""x"": 2, ""y"": 1, ""flavor_code"": ""pink"" },{ ""id"": 83, ""x"": 2, ""y"": 0, ""flavor_code"": ""red"" },{ ""id"": 82, ""x"": 0, ""y"": 1, ""flavor_code"": ""red"" },{ ""id"": 81, ""x"": 0, ""y"": 0, ""flavor_code"": ""pink"" }]}";

        // UnityEditor

        [SerializeField] private GameObject goDescription;
        public GameObject GoDescription
        {
            get
            {
                if(goDescription!=null)
                {
                    return goDescription;
                }

                return null;
            }
        }

        [SerializeField] private Gummis gummis;
        public Gummis Gummis
        {
            get
            {
                return gummis;
            }

            set
            {
                gummis = value;
            }
        }

        /// <summary>
        /// Set true by HideBlockingMask once the mask has been told to hide.
        /// </summary>
        public bool StartingGame { get; set; }

        /// <summary>
        /// Cleared here when the back dialog is dismissed without leaving; nothing in this class
        /// sets it true.
        /// </summary>
        public bool StopGame { get; set; }

        /// <summary>
        /// Guards Update so a second Escape cannot open another dialog. The Yes path never clears
        /// it, so Escape stays ignored while the scene change runs.
        /// </summary>
        public bool showingConfirmDialog { private get; set; }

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
            // OnDestroy sets this back to null, so Instance is null once this Root is gone.
            instance = this;

            // Turns off multi-touch for the whole app; nothing here turns it back on.
            Input.multiTouchEnabled = false;
        }

        void Start()
        {
        }

        void Update()
        {
            // Unity reports the Android back button as Escape, so this handles both.
            if(Input.GetKeyDown(KeyCode.Escape))
            {
                // The back key does nothing while either tutorial flag is set.
                if (Model.Manager.Instance.ShowTutorial_01 || Model.Manager.Instance.ShowTutorial_02) return;

                if (showingConfirmDialog) return;
                showingConfirmDialog = true;

                // 多重回避。

                FirebaseAnalytics.LogEventBack(
                    "gummi",
                    "game",
                    new FirebaseAnalytics.Parameter("package_id", Model.Manager.Instance.SelectedPackage.Id),
                    new FirebaseAnalytics.Parameter("stage_id", UnityModule.Singleton<Manager.Game>.Instance.Stage.Wave)
                );

                BackToStageScene();
            }
        }

        void OnDestroy()
        {
            instance = null;
        }

        // Other

        public void PlayBGM()
        {
            // Waits 3.5 seconds on a UniRx timer before starting the AudioSource. The subscription
            // is not stored, so nothing here can cancel it.
            Observable.ReturnUnit().Delay(TimeSpan.FromSeconds(3.5)).Subscribe(_ => {
                    GetComponent<AudioSource>().Play();
                }
            );
        }

        public void ShowGameResult()
        {
            // Music stops and the stage's gummi list is reset before the result scene is layered
            // on top; the game scene stays loaded.
            GetComponent<AudioSource>().Stop();
            UnityModule.Singleton<Manager.Game>.Instance.Stage.ResetGummiList();

            UnityModule.ProjectManagement.Manager.Instance.GetProjectLoader("Gummi").LoadScene(
                    "Gummi_Game_Result",
                    LoadSceneMode.Additive
                );
        }

        public void BackToStageScene()
        {
            // Dialog
            FirebaseAnalytics.LogEventShow(
                "gummi",
                "dialog",
                "game_back",
                new FirebaseAnalytics.Parameter[] { }
            );
            // Yes leaves the game. No and Close both restore the state that the Escape handler
            // changed.
            new Common.Dialog.Manager() {
                Title = "かくにん",
                Message = "ちがうめんにする？",
                OnClickButtonYes = () => {
                    FirebaseAnalytics.LogEventTap(
                        "gummi",
                        "dialog",
                        "yes",
                        "game_back"
                    );
                    
                    // Game state and retry count are reset before loading, so the next play starts
                    // from zero retries.
                    UnityModule.Singleton<Manager.Game>.Instance.Reset();
                    UnityModule.Singleton<Manager.Game>.Instance.RetryCount = 0;

                    // Stored in a static callback on the loading manager, which clears the shared
                    // jelly sprite materials when loading ends.
                    Common.Loading.Manager.OnEnd = () => {
                        UnityJellySprite.ClearMaterials();
                    };

                    var sceneNameList = new List<string>
                    {
                        "Gummi_Game",
                        "Common_Dialog_Legacy",
                    };
                    // The result scene is added only when it is currently loaded; this class loads
                    // it in ShowGameResult.
                    if(GetActiveSceneNames().Exists(x => x.Equals("Gummi_Game_Result")))
                    {
                        sceneNameList.Add("Gummi_Game_Result");
                    }

                    new Common.Loading.Manager().Show(
                        "Gummi",
                        "Gummi_Package",
                        sceneNameList.ToArray()
                    );
                },
                OnClickButtonNo = () => {
                    FirebaseAnalytics.LogEventTap(
                        "gummi",
                        "dialog",
                        "no",
                        "game_back"
                    );
                    
                    // Clearing the flag lets the next Escape press open the dialog again.
                    showingConfirmDialog = false;

                    StopGame = false;
                    // Reactivates the shared EventActivator, which the result buttons deactivate
                    // when tapped.
                    UnityModule.Singleton<UnityModule.EventActivator>.Instance.Activate();
                },
                OnClickButtonClose = () => {
                    FirebaseAnalytics.LogEventTap(
                        "gummi",
                        "dialog",
                        "cancel",
                        "game_back"
                    );

                    showingConfirmDialog = false;

                    StopGame = false;
                    UnityModule.Singleton<UnityModule.EventActivator>.Instance.Activate();
                }
            }.Show(Common.Dialog.Type.Small);
        }

        /// <summary>
        /// Setting the tutorial flag also makes Update ignore Escape until it is cleared.
        /// </summary>
        public void ShowTutorial_01()
        {
            Model.Manager.Instance.ShowTutorial_01 = true;
            ShowTutorial();
        }

        public void ShowTutorial_02()
        {
            Model.Manager.Instance.ShowTutorial_02 = true;
            ShowTutorial();
        }

        void ShowTutorial()
        {
            UnityModule.ProjectManagement.Manager.Instance.GetProjectLoader("Gummi").LoadScene(
                    "Gummi_Game_Tutorial",
                    LoadSceneMode.Additive
                );
        }

        public void HideBlockingMask()
        {
            // GameObject.Find returns only an active object with exactly this name. If none
            // exists, GetComponent is called on null and throws.
            var animator = GameObject.Find("BlockingMask").GetComponent<Animator>();
            animator.SetTrigger("Hide");

            StartingGame = true;
        }

        public void ShowDescription()
        {
            // 説明文出現
            GoDescription.SetActive(true);
        }

        /// <summary>
        /// Collects the name of every currently loaded scene in SceneManager's order, including
        /// this one.
        /// </summary>
        List<string> GetActiveSceneNames()
        {
            var list = new List<string>();

            for(int i=0; i<SceneManager.sceneCount; i++)
            {
                var scene = SceneManager.GetSceneAt(i);
                list.Add(scene.name);
            }

            return list;
        }
    }
}
