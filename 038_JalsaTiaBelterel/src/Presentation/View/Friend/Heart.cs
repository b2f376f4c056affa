/*
 * Represents one heart slot for an avatar type. At Start it asks the FriendPresenter whether the
 * heart at its Index is unlocked for its AvatarType and destroys itself if not, so only unlocked
 * hearts stay on screen.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Belterel.Application.Enumerate;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Belterel.Presentation.View.Friend
{
    /// <summary>
    /// ハート
    /// </summary>
    public class Heart : UIBehaviour, IView
    {
        #region シリアライズ

        /// <summary>
        /// 使っているかどうか検索するアバター種別
        /// </summary>
        [SerializeField]
        private AvatarType avatarType;

        /// <summary>
        /// インデックス
        /// </summary>
        [SerializeField]
        private int index;

        #endregion

        #region プロパティ

        /// <summary>
        /// 使っているかどうか検索するアバター種別
        /// </summary>
        public AvatarType AvatarType => avatarType;

        /// <summary>
        /// インデックス
        /// </summary>
        public int Index => index;

        #endregion
        #region イベント
        /// <summary>
        /// 初期化
        /// </summary>
        protected override void Start()
        {
            base.Start();

            Initialize();
        }

        #endregion
        #region private メソッド

        /// <summary>
        /// 初期化
        /// </summary>
        private void Initialize()
        {
            // Each heart is checked on its own serialized index, so the hearts left visible are
            // exactly the slots the presenter reports as unlocked.
            if (!this.GetPresenter().UnlockedHeart(AvatarType, Index))
            {
                Destroy(gameObject);
            }
        }

        #endregion

    }
}
