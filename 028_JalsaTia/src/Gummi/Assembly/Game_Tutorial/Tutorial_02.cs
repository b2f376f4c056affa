/*
 * Runs the second tutorial's animation sequence through public handlers named after its animation
 * states. Start deactivates the object when Model.Manager's ShowTutorial_02 flag is off. NEXT is
 * shown at the start of Wait_2A. After that, the end of each wait fires the next stage, from 2B
 * through 2E, and the end of Wait_2E fires Hide on its own. The end of Stage_2E logs completion of
 * tutorial 2. As in Tutorial_01, the start of Hide hides the NEXT button through Root and its end
 * unloads the scene.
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
    /// チュートリアル_02のコントローラクラス。
    /// </summary>
    public class Tutorial_02 : MonoBehaviour
    {
        // Animatorクラス
        Animator animator = null;

        // Animatorのトリガー名
        const string ANIMATOR_TRIGGER_NAME_STAGE_2B = "Stage2B";
        const string ANIMATOR_TRIGGER_NAME_STAGE_2C = "Stage2C";
        const string ANIMATOR_TRIGGER_NAME_STAGE_2D = "Stage2D";
        const string ANIMATOR_TRIGGER_NAME_STAGE_2E = "Stage2E";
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
            // The object is deactivated when the flag is off, so none of its animation handlers
            // run.
            if (!Model.Manager.Instance.ShowTutorial_02)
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
        /// Stage_2Bのアニメーションを再生する。
        /// </summary>
        void Stage_2B()
        {
            // The Stage methods are private and are only reached through the OnEndWait handlers
            // below.
            Animator.SetTrigger(ANIMATOR_TRIGGER_NAME_STAGE_2B);
        }

        /// <summary>
        /// Stage_2Cのアニメーションを再生する。
        /// </summary>
        void Stage_2C()
        {
            Animator.SetTrigger(ANIMATOR_TRIGGER_NAME_STAGE_2C);
        }

        /// <summary>
        /// Stage_2Dのアニメーションを再生する。
        /// </summary>
        void Stage_2D()
        {
            Animator.SetTrigger(ANIMATOR_TRIGGER_NAME_STAGE_2D);
        }

        /// <summary>
        /// Stage_2Eのアニメーションを再生する。
        /// </summary>
        void Stage_2E()
        {
            Animator.SetTrigger(ANIMATOR_TRIGGER_NAME_STAGE_2E);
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
            // Root.PlayHideAnimation calls this before Hide, so a NEXT press cuts the voice short.
            GetComponent<AudioSource>().Stop();
        }

        /// <summary>
        /// Wait_2Aの開始時の処理。
        /// </summary>
        public void OnBeginWait_2A()
        {
            // NEXT appears at Wait_2A, the first state handled here, whereas Tutorial_01 waits
            // until Stage_1B.
            Root.Instance.ShowNextButton();
        }

        /// <summary>
        /// Wait_2Aの終了時の処理。
        /// </summary>
        public void OnEndWait_2A()
        {
            // Each wait's end advances one stage: 2A to 2B, 2B to 2C, 2C to 2D and 2D to 2E.
            Stage_2B();
        }

        /// <summary>
        /// Wait_2Bの終了時の処理。
        /// </summary>
        public void OnEndWait_2B()
        {
            Stage_2C();
        }

        /// <summary>
        /// Wait_2Cの終了時の処理。
        /// </summary>
        public void OnEndWait_2C()
        {
            Stage_2D();
        }

        /// <summary>
        /// Wait_2Dの終了時の処理。
        /// </summary>
        public void OnEndWait_2D()
        {
            Stage_2E();
        }

        /// <summary>
        /// Wait_2Eの終了時の処理。
        /// </summary>
        public void OnEndWait_2E()
        {
            // The sequence hides itself after Wait_2E, so this tutorial closes and unloads even if
            // NEXT is never pressed.
            Hide();
        }

        /// <summary>
        /// Stage_2Eの終了時の処理。
        /// </summary>
        public void OnEndStage_2E()
        {
            // Tutorial_02 complete
            FirebaseAnalytics.LogEventTutorialComplete("gummi_tutorial", 2);
        }

        /// <summary>
        /// Hideの開始時の処理。
        /// </summary>
        public void OnBeginHide()
        {
            // As in Tutorial_01, the NEXT button leaves at the start of the hide animation.
            Root.Instance.HideScene();
        }

        /// <summary>
        /// Hideの終了時の処理。
        /// </summary>
        public void OnEndHide()
        {
            // Ending the hide animation unloads the tutorial scene through Root and clears the
            // show flags.
            Root.Instance.UnloadScene();
        }
    }
}
