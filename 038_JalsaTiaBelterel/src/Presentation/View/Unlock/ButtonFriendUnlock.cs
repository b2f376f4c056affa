/*
 * Fills the Unlock screen's friend images from the presenter's unlock friend model at Start.
 */
using CAFU.Core.Presentation.View;
using static JalsaTia.Belterel.Application.Enumerate.Cosmetics;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Belterel.Presentation.View.Unlock
{
    /// <summary>
    /// View holding three friend images; it has no button handling of its own.
    /// </summary>
    public class ButtonFriendUnlock : UIBehaviour, IView
    {
        /// <summary>
        /// 通常時のFriendの画像
        /// </summary>
        [SerializeField]
        private Image normalImage;

        /// <summary>
        /// スマイル時のFriendの画像
        /// </summary>
        [SerializeField]
        private Image smileImage;

        /// <summary>
        /// アンロックの画像
        /// </summary>
        [SerializeField]
        private Image lockImage;

        /// <summary>
        /// 通常時のFriendの画像のプロパティ
        /// </summary>
        public Image NormalImage => this.normalImage;

        /// <summary>
        /// スマイル時のFriendの画像のプロパティ
        /// </summary>
        public Image SmileImage => this.smileImage;

        /// <summary>
        /// アンロックの画像のプロパティ
        /// </summary>
        public Image LockImage => this.lockImage;

        /// <summary>
        /// 初期化処理
        /// </summary>
        protected override void Start()
        {
            base.Start();
            Initialize();
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        private void Initialize()
        {
            var friendModel = this.GetPresenter().GetUnlockFriendModel();
            // A null model leaves all three images as they were set in the scene.
            if (friendModel != null)
            {
                NormalImage.sprite = friendModel.NormalImage;
                // SetNativeSize resizes each image to its sprite's pixel size, so different friend
                // sprites keep their proportions.
                NormalImage.SetNativeSize();
                SmileImage.sprite = friendModel.SmileImage;
                SmileImage.SetNativeSize();
                // The lock image reuses the normal sprite rather than a separate one.
                LockImage.sprite = friendModel.NormalImage;
                LockImage.SetNativeSize();
            }
        }
    }
}
