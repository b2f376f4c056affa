/*
 * Top-level UI manager for the package screen. Start publishes the instance and then branches.
 * With no package selected it plays the Show animation; otherwise it passes the selected package
 * to Root.ShowStageScene. Show also starts the tap animation on the package under the centre of
 * the carousel. The end of the Show animation turns shared event handling back on. The debug
 * button stays active only in debug builds.
 */
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.UI;

using AccessorUtility;

using UnityModule;

using JalsaTia.Gummi.Library;

namespace JalsaTia.Gummi.Assembly.Package
{
    /// <summary>
    /// 各UIコンポーネントを管理するマネージャ。
    /// </summary>
    public class CanvasManager : MonoBehaviour, IAnimatorAccessor
    {
        [SerializeField]
        private ButtonBack buttonBack = null;

        public ButtonBack ButtonBack
        {
            set
            {
                buttonBack = value;
            }
            get
            {
                return buttonBack;
            }
        }

        //debug
        [SerializeField]
        private ButtonDebug buttonDebug = null;
        public ButtonDebug ButtonDebug
        {
            set
            {
                buttonDebug = value;
            }
            get
            {
                return buttonDebug;
            }
        }

        List<PackageSet> packageSets = null;
        public List<PackageSet> PackageSets
        {
            get
            {
                if (packageSets == null)
                {
                    // Children are gathered once, so PackageSets added after the first read are
                    // not in the list.
                    packageSets = GetComponentsInChildren<PackageSet>().ToList();
                }
                return packageSets;
            }
        }

        // Sceneのインスタンス
        public static CanvasManager Instance { get; private set; }

        const string ANIMATOR_TRIGGER_NAME_SHOW = "Show";
        const string ANIMATOR_TRIGGER_NAME_HIDE = "Hide";

        void Start()
        {
            // Instance is set in Start, not Awake, so components that read it earlier see null.
            Instance = this;

            // With no package selected the list animates in. With a selected package, the stage
            // scene opens straight away and false is passed to ShowStageScene.
            if (Model.Manager.Instance.SelectedPackage == null)
            {
                // Package show
                FirebaseAnalytics.LogEventShow("gummi", "package");
                Show();
            }
            else
            {
                Root.Instance.ShowStageScene(Model.Manager.Instance.SelectedPackage, false);
            }

            //debug
            ButtonDebug.gameObject.SetActive(Debug.isDebugBuild);
        }

        void Update()
        {

        }

        /// <summary>
        /// 表示する。
        /// </summary>
        public void Show()
        {
            // The tap animation is started right away because otherwise it would wait for a touch
            // at the right edge or a scroll. StartPlayableAnimation returns without doing anything
            // if Content has not built its list yet.
            this.Animator().SetTrigger(ANIMATOR_TRIGGER_NAME_SHOW);

            // ゲーム開始時は右端をタッチしてからじゃないと動かない
            // もしくはスクロールする動作が発生しないとアニメーションを再生しない
            GetComponentInChildren<PackageScrollRect>().StartPlayableAnimation();
        }

        public void ShowNewArrivals()
        {
            GetComponentInChildren<PackageScrollRect>().ShowNewArrivals();
        }

        /// <summary>
        /// 隠す。
        /// </summary>
        public void Hide()
        {
            this.Animator().SetTrigger(ANIMATOR_TRIGGER_NAME_HIDE);
        }

        /// <summary>
        /// 表示アニメーションが終了した時の処理。
        /// </summary>
        public void OnEndShow()
        {
            // Reactivates the shared EventActivator, which also switches PackageScrollRect's
            // activate flag back on.
            Singleton<EventActivator>.Instance.Activate();
        }
    }
}
