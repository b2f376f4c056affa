/*
 * Plays the answer feedback animations. The three state names are hashed once into static fields,
 * and each method calls Animator.Play with one of those hashes. The names must match states in the
 * assigned animator's controller.
 */
using CAFU.Core.Presentation.View;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Evreto.Presentation.View.Attendant
{
    /// <summary>
    /// 答え
    /// </summary>
    public class Answer : UIBehaviour, IView
    {
        #region Constants
        /// <summary>
        /// 正解アニメーションのハッシュ値
        /// </summary>
        private static readonly int CorrectAnimationHash = Animator.StringToHash("Correct");


        /// <summary>
        /// 子供向け正解アニメーションのハッシュ値
        /// </summary>
        private static readonly int CorrectChildAnimationHash = Animator.StringToHash("CorrectChild");


        /// <summary>
        /// 不正解アニメーションのハッシュ値
        /// </summary>
        private static readonly int IncorrectAnimationHash = Animator.StringToHash("Incorrect");
        #endregion


        #region Properties
        #endregion


        #region EditorFields
        /// <summary>
        /// アニメーター
        /// </summary>
        [SerializeField]
        private Animator animator;
        #endregion


        #region Functions
        /// <summary>
        /// 正解アニメーションを再生する
        /// </summary>
        /// <param name="isChild">子供向けか</param>
        public void PlayCorrectAnimation(bool isChild)
        {
            // 子供向けの場合
            if (isChild)
            {
                // The child variant uses a separate "CorrectChild" state, so children's and
                // adults' correct answers can be animated differently.
                animator.Play(CorrectChildAnimationHash);
            }
            // 大人向けの場合
            else
            {
                // isChild false selects the plain "Correct" state.
                animator.Play(CorrectAnimationHash);
            }
        }


        /// <summary>
        /// 不正解アニメーションを再生する
        /// </summary>
        public void PlayIncorrectAnimation()
        {
            // There is no child or adult split for incorrect answers; a single "Incorrect" state
            // serves both.
            animator.Play(IncorrectAnimationHash);
        }
        #endregion
    }
}
