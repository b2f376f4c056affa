/*
 * Scene controller for the game tutorial, reached through a static Instance that Awake sets and
 * OnDestroy clears. It keeps inspector references to the NEXT button and the two tutorial objects
 * and resolves their components lazily. Start blocks shared event handling and logs the start of
 * tutorial 1 or 2, depending on Model.Manager's ShowTutorial_01 flag. Closing runs through
 * callbacks: ButtonNext.OnEndPump calls PlayHideAnimation, each tutorial's OnBeginHide calls
 * HideScene, and its OnEndHide calls UnloadScene. UnloadScene clears the show flags, notifies the
 * game scene and unloads this scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using UnityModule;
using UnityModule.ProjectManagement;

using JalsaTia.Gummi.Manager;
using JalsaTia.Gummi.Model;
using JalsaTia.Gummi.Library;

namespace JalsaTia.Gummi.Assembly.Game_Tutorial
{
    ////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
    /// @class Root
    /// @brief Scene(Root要素のコントローラクラス)
    ////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
    public class Root : MonoBehaviour
    {
        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        /// <remarks>
        /// NEXTボタンのオブジェクト
        /// </remarks>
        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        [SerializeField]
        GameObject goButtonNext = null;

        /// <summary>
        /// Cached component, filled on the first read of the ButtonNext property.
        /// </summary>
        ButtonNext buttonNext = null;

        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        /// <remarks>
        /// チュートリアル_01オブジェクト
        /// </remarks>
        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        [SerializeField]
        GameObject goTutorial_01 = null;

        Tutorial_01 tutorial_01 = null;

        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        /// <remarks>
        /// チュートリアル_02オブジェクト
        /// </remarks>
        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        [SerializeField]
        GameObject goTutorial_02 = null;

        Tutorial_02 tutorial_02 = null;

        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// NEXTボタンプロパティ。
        /// </summary>
        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        public ButtonNext ButtonNext
        {
            get
            {
                if (buttonNext == null)
                {
                    // goButtonNext must be assigned in the inspector before this property is first
                    // read.
                    buttonNext = goButtonNext.GetComponent<ButtonNext>();
                }
                return buttonNext;
            }
        }

        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// チュートリアル_01プロパティ。
        /// </summary>
        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        public Tutorial_01 Tutorial_01
        {
            get
            {
                if (tutorial_01 == null)
                {
                    // goTutorial_01 must be assigned in the inspector; the component is cached
                    // after the first lookup.
                    tutorial_01 = goTutorial_01.GetComponent<Tutorial_01>();
                }
                return tutorial_01;
            }
        }

        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// チュートリアル_02プロパティ。
        /// </summary>
        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        public Tutorial_02 Tutorial_02
        {
            get
            {
                if (tutorial_02 == null)
                {
                    // goTutorial_02 must be assigned in the inspector; the component is cached
                    // after the first lookup.
                    tutorial_02 = goTutorial_02.GetComponent<Tutorial_02>();
                }
                return tutorial_02;
            }
        }

        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Rootのインスタンス。
        /// </summary>
        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        public static Root Instance { get { return instance; } }
        /// <summary>
        /// Backing field for Instance. It holds the last Root whose Awake ran and becomes null once
        /// that Root is destroyed.
        /// </summary>
        static Root instance;

        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// MonoBehaviourのAwakeメッセージ。
        /// </summary>
        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        void Awake()
        {
            // Instance is set in Awake so that other components can already use Root from their
            // own Start.
            instance = this;
            // This is a global input setting, not one limited to this scene. Nothing here restores
            // it when the tutorial unloads.
            Input.multiTouchEnabled = false;
        }

        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// MonoBehaviourのStartメッセージ。
        /// </summary>
        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        void Start()
        {
            // Components tied to the activator ignore input until ButtonNext.OnEndShow activates
            // it again. The analytics call after this reports 1 when ShowTutorial_01 is set and 2
            // otherwise.
            Singleton < EventActivator>.Instance.Deactivate();

            // Tutorial begin
            FirebaseAnalytics.LogEventTutorialBegin("gummi_tutorial", Model.Manager.Instance.ShowTutorial_01 ? 1 : 2);
        }

        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// MonoBehaviourのUpdateメッセージ。
        /// </summary>
        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        void Update()
        {
        }

        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// MonoBehaviourのOnDestroyメッセージ。
        /// </summary>
        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        void OnDestroy()
        {
            instance = null;
        }

        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// NEXTを表示する。
        /// </summary>
        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        public void ShowNextButton()
        {
            ButtonNext.Show();
        }

        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// 隠すためのアニメーションを再生する。
        /// </summary>
        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        public void PlayHideAnimation()
        {
            // The two flags are checked independently, so with both set both tutorials stop and
            // hide. With neither set nothing is hidden, and the hide callbacks that lead to
            // UnloadScene never fire.
            if (Model.Manager.Instance.ShowTutorial_01)
            {
                // The voice is stopped before the Hide trigger so that audio does not keep playing
                // through the hide animation.
                Tutorial_01.StopVoice();
                Tutorial_01.Hide();
            }
            if (Model.Manager.Instance.ShowTutorial_02)
            {
                Tutorial_02.StopVoice();
                Tutorial_02.Hide();
            }
        }

        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// シーンを隠す。
        /// </summary>
        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        public void HideScene()
        {
            // Called from a tutorial's OnBeginHide, so the NEXT button leaves together with the
            // tutorial.
            ButtonNext.Hide();
        }

        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// シーンの開放。
        /// </summary>
        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        public void UnloadScene()
        {
            // Each flag is cleared before its follow-up so that tutorial is not shown again.
            // Tutorial 1 then hides the game scene's blocking mask, and tutorial 2 runs the game
            // description's ShowAndHide. If both tutorials reach OnEndHide, the first call clears
            // both flags and the second call only repeats the unload.
            if (Model.Manager.Instance.ShowTutorial_01)
            {
                Model.Manager.Instance.ShowTutorial_01 = false;

                Gummi.Assembly.Game.Root.Instance.HideBlockingMask();
            }
            if (Model.Manager.Instance.ShowTutorial_02)
            {
                Model.Manager.Instance.ShowTutorial_02 = false;

                Singleton < Gummi.Manager.Game>.Instance.Description.ShowAndHide();
            }


            // Unloads this tutorial scene by name through the Gummi project loader, so the name
            // must match the registered scene.
            UnityModule.ProjectManagement.Manager
                .Instance
                .GetProjectLoader("Gummi")
                .UnloadScene("Gummi_Game_Tutorial");
        }
    }
}
