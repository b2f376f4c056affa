using CAFU.Core.Presentation.View;
using JalsaTia.Evreto.Domain.Model;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Evreto.Presentation.View.Attendant
{
    /// <summary>
    /// 吹き出し
    /// </summary>
    public class Balloon : UIBehaviour, IView
    {
        #region Constants
        /// <summary>
        /// 開くアニメーションのハッシュ値
        /// </summary>
        private static readonly int OpenAnimationHash = Animator.StringToHash("Open");


        /// <summary>
        /// 閉じるアニメーションのハッシュ値
        /// </summary>
        private static readonly int CloseAnimationHash = Animator.StringToHash("Close");
        #endregion


        #region Properties
        /// <summary>
        /// 開いているか
        /// </summary>
        public bool IsOpen { get; private set; }
        #endregion


        #region EditorFields
        /// <summary>
        /// 吹き出し
        /// </summary>
        [SerializeField]
        private Image balloon = null;


        /// <summary>
        /// 項目
        /// </summary>
        [SerializeField]
        private Image item = null;


        /// <summary>
        /// アニメーター
        /// </summary>
        [SerializeField]
        private Animator animator;
        #endregion


        #region Functions
        /// <summary>
        /// セットする
        /// </summary>
        /// <param name="model">モデル</param>
        public void Set(IServiceRequestModel model)
        {
            // 吹き出しを設定する
            balloon.sprite = model.BalloonSprite;
            // SetNativeSize resizes the image to the new sprite, so balloons of different shapes
            // keep their own proportions.
            balloon.SetNativeSize();

            // 項目を設定する
            item.sprite = model.ItemSprite;
            // The item is also resized to its own sprite size, independent of the balloon.
            item.SetNativeSize();
        }


        /// <summary>
        /// 開く
        /// </summary>
        public void Open()
        {
            // IsOpen is set here and cleared by Close, so Close plays the close animation
            // only while the balloon is open.
            IsOpen = true;

            // 開くアニメーションを再生する
            animator.Play(OpenAnimationHash);
        }


        /// <summary>
        /// 閉じる
        /// </summary>
        public void Close()
        {
            // 開いている場合
            if (IsOpen)
            {
                IsOpen = false;

                // 閉じるアニメーションを再生する
                animator.Play(CloseAnimationHash);
            }
        }
        #endregion
    }
}
