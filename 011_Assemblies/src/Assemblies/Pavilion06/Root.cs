/*
 * Entry object for this pavilion's scenes. Awake registers it as the static instance and as the
 * core's current root. Perform reports the play and opens the title container, and Update forwards
 * key events each frame unless the back lock is set. ConfirmBack shows the back-to-title dialog,
 * and PerformBackToMainScene leaves for the main project.
 */
using UnityEngine;
using System.Collections;
using JalsaTia.Common.Projects.Application.Enumerates;
using ZennoVik.Assemblies.Core;
using ZennoVik.UI;
using ZennoVik.Contexts;
using ZennoVik.Libraries;
using Assemblies.Common.Dialog;
using Assemblies.Common.Transition;
using JalsaTia.Legacy.Common;

namespace Assemblies.Pavilion06 {
    using ZennoVik.Utilities;
    using ZennoVik.UI.Dialog;

    public class Root : TransitionRoot<Assemblies.Common.Transition.Container> {
        /// <summary>
        /// Read-only view of the back lock; only SetBackRock changes it.
        /// </summary>
        public bool backRock {
            get {
                return _backRock;
            }
        }

        public static Root instance {
            get {
                return _instance;
            }
        }

        public void Update() {
            // While the lock is set, no key events are dispatched for that frame.
            if(!_backRock) {
                keyEventManager.InvokeKeyEvent();
            }
        }

        public void SetBackRock(bool flg) {
            _backRock = flg;
        }

        public override void Awake() {
            // Multi-touch is turned off before anything else runs, so Unity reports only one touch
            // at a time.
            Input.multiTouchEnabled = false;
            _instance = this;
            // Both this pavilion's static instance and the shared core root point here, so a later
            // Awake on another Root replaces both.
            ZennoVik.Assemblies.Core.Root.currentRoot = this;
        }

        public override void Prepare() {
            base.Prepare();
        }

        public override IEnumerator Perform() {
            yield return StartCoroutine(base.Perform());
            
            // API処理
            Utility.API.SendCountPlay(518);

            // 分析用のアナリティクス
            GoogleAnalyticsManager.instance.LogEvent(GoogleAnalyticsManager.EventAction.Launch, "Pavilion:06");
            // 初期シーンへ
            ShowContainer<Assemblies.Pavilion06.Title.Container>();
        }

        /// <summary>
        /// The positive button stops sound, logs, plays the click and runs
        /// positiveButtonDelegateAdditive if one is given. If that delegate returns true the
        /// container switch is skipped; otherwise ToggleContainer&lt;T1, T2&gt; runs. The negative
        /// button only hides Container. The dialog is shown without waiting, and the method always
        /// returns true.
        /// </summary>
        public bool ConfirmBack<T1, T2>(ZennoVik.Assemblies.Core.Rect parent = null, Container.OnSingleTapButtonDelegate positiveButtonDelegateAdditive = null) where T1 : ZennoVik.Assemblies.Core.Container where T2 : ZennoVik.Assemblies.Core.Container {
            GoogleAnalyticsManager.instance.LogEvent(GoogleAnalyticsManager.EventAction.View, "Pavilion:06:Pause");
            string message = "Dialog.BackToTitle.Message".GetString();
            string title = "Dialog.BackToTitle.Title".GetString();
            string positiveButtonText = "Dialog.BackToTitle.ButtonPositive".GetString();
            string negativeButtonText = "Dialog.BackToTitle.ButtonNegative".GetString();
            Container.OnSingleTapButtonDelegate positiveButtonDelegate = () => {
                ResourceLoader.instance.StopSE();
                GoogleAnalyticsManager.instance.LogEvent(GoogleAnalyticsManager.EventAction.Tap, "Pavilion:06:Pause:Positive");
                ResourceLoader.instance.PlaySE("Pavilion06/Common/SE_button_01", true);
                if(positiveButtonDelegateAdditive != null) {
                    // 追加処理の評価
                    if(positiveButtonDelegateAdditive() == true)
                        return true;
                }
                // ポーズメニューからの遷移
                ToggleContainer<T1, T2>();
                return true;
            };
            Container.OnSingleTapButtonDelegate negativeButtonDelegate = () => {
                ResourceLoader.instance.PlaySE("Pavilion06/Common/SE_button_01", true);
                GoogleAnalyticsManager.instance.LogEvent(GoogleAnalyticsManager.EventAction.Tap, "Pavilion:06:Pause:Negative");
                HideContainer<Container>();
                return true;
            };
            ZennoVik.Utilities.UI.ShowDialog(message, title, positiveButtonText, negativeButtonText, positiveButtonDelegate, negativeButtonDelegate, null, Color.black, .75f, 60, 75, 60, null, null, null, null, TextAnchor.MiddleCenter, false, true, parent);
            return true;
        }

        /// <summary>
        /// Shortcut that passes the title container as the first type argument.
        /// </summary>
        public bool ConfirmBackToTitle<T>() where T : ZennoVik.Assemblies.Core.Container {
            return ConfirmBack<Title.Container, T>();
        }

        /// <summary>
        /// Launch mode is written before PavilionLoader.Load, so the main model opens on its menu.
        /// </summary>
        public bool PerformBackToMainScene() {
            // 共通からメインシーン
            Models.Main.Top.instance.launchMode = Models.Main.Top.LaunchMode.Menu;
            PavilionLoader.Load(ProjectName.JALSATIA_MAIN);
            return true;
        }

        private static Root _instance = null;
        /// <summary>
        /// Starts false, so key events flow until SetBackRock(true) is called.
        /// </summary>
        private bool _backRock;
    }
}
