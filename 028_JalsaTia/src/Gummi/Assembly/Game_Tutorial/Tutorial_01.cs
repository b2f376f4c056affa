/*
 * Runs the first tutorial's animation sequence through public handlers named after its animation
 * states. Start deactivates the object when Model.Manager's ShowTutorial_01 flag is off. The end
 * of Wait_1A fires Stage1B, whose start shows the NEXT button through Root. The end of Wait_1B
 * fires Stage1C, and the end of Stage_1C logs completion of tutorial 1. Root.PlayHideAnimation
 * triggers Hide; its start hides the NEXT button and its end unloads the scene.
 */
using UnityEngine;
using UnityEngine.EventSystems;

using UniRx;
using UniRx.Triggers;

using UnityModule;

using JalsaTia.Gummi.Library;

namespace JalsaTia.Gummi.Assembly.Game_Tutorial
{
    /// <summary>
    /// チュートリアル_01のコントローラクラス。
    /// </summary>
    public class Tutorial_01 : MonoBehaviour
    {
        // Animatorクラス
        Animator animator = null;

        // Animatorのトリガー名
        const string ANIMATOR_TRIGGER_NAME_STAGE_1B = "Stage1B";
        const string ANIMATOR_TRIGGER_NAME_STAGE_1C = "Stage1C";
        const string ANIMATOR_TRIGGER_NAME_HIDE = "Hide";

        /// <summary>
        /// Animatorのプロパティ。
        /// </summary>
        public Animator Animator
        {
            get
            {
                if (animator == null)
                {
                    animator = gameObject.GetComponent<Animator>();
                }
                return animator;
            }
        }

        /// <summary>
        /// MonoBehaviourのStartメッセージ。
        /// </summary>
        void Start()
        {
            // Root only calls this object's StopVoice and Hide while ShowTutorial_01 is set, so
            // the deactivated object is left alone.
            if (!Model.Manager.Instance.ShowTutorial_01)
            {
                gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// MonoBehaviourのUpdateメッセージ。
        /// </summary>
        void Update()
        {
        }

        /// <summary>
        /// Stage_1Bのアニメーションを再生する。
        /// </summary>
        void Stage_1B()
        {
            Animator.SetTrigger(ANIMATOR_TRIGGER_NAME_STAGE_1B);
        }

        /// <summary>
        /// Stage_1Cのアニメーションを再生する。
        /// </summary>
        void Stage_1C()
        {
            Animator.SetTrigger(ANIMATOR_TRIGGER_NAME_STAGE_1C);
        }

        /// <summary>
        /// 隠す。
        /// </summary>
        public void Hide()
        {
            Animator.SetTrigger(ANIMATOR_TRIGGER_NAME_HIDE);
        }

        /// <summary>
        /// 音声を停止する。
        /// </summary>
        public void StopVoice()
        {
            // Needs an AudioSource on this object, which is looked up on every call rather than
            // cached.
            GetComponent<AudioSource>().Stop();
        }

        /// <summary>
        /// Stage_1Bの開始時の処理。
        /// </summary>
        public void OnBeginStage_1B()
        {
            // NEXT appears only when Stage_1B begins, so the tutorial cannot be skipped before
            // that point.
            Root.Instance.ShowNextButton();
        }

        /// <summary>
        /// Wait_1Aの終了時の処理。
        /// </summary>
        public void OnEndWait_1A()
        {
            Stage_1B();
        }

        /// <summary>
        /// Wait_1Bの終了時の処理。
        /// </summary>
        public void OnEndWait_1B()
        {
            Stage_1C();
        }

        /// <summary>
        /// Stage_1Cの終了時の処理。
        /// </summary>
        public void OnEndStage_1C()
        {
            // Tutorial_01 complete
            FirebaseAnalytics.LogEventTutorialComplete("gummi_tutorial", 1);
        }

        /// <summary>
        /// Hideの開始時の処理。
        /// </summary>
        public void OnBeginHide()
        {
            // The NEXT button is hidden at the start of the hide animation rather than at its end.
            Root.Instance.HideScene();
        }

        /// <summary>
        /// Hideの終了時の処理。
        /// </summary>
        public void OnEndHide()
        {
            // The scene is removed only when the hide animation ends, so if Hide never completes
            // the scene stays loaded.
            Root.Instance.UnloadScene();
        }
    }
}
