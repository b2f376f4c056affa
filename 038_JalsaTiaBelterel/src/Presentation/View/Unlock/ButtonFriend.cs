/*
 * Sets up one friend button on the Unlock screen from its inspector-set avatar type. Casual,
 * Princess and Japanism buttons are left as placed; Rabbit, Squirre and Clown ask the presenter
 * whether that friend is available, then either clear the avatar tint and hide the hearts or swap
 * in the lock background and show the friend object. The properties expose the serialized
 * references read-only.
 */
using System;
using AccessorUtility;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Belterel.Application.Enumerate;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Belterel.Presentation.View.Unlock
{
    /// <summary>
    /// フレンドのボタンView
    /// </summary>
    public class ButtonFriend : UIBehaviour, IButtonView
    {
        /// <summary>
        /// アバターの種類
        /// </summary>
        [SerializeField]
        private AvatarType avatarType;

        /// <summary>
        /// フレンドの動物のハートのGameObject
        /// </summary>
        [SerializeField]
        private GameObject gameObjectHearts;

        /// <summary>
        /// 背景のImage
        /// </summary>
        [SerializeField]
        private Image background;
        
        /// <summary>
        /// 表示されているときの背景
        /// </summary>
        [SerializeField]
        private Sprite lockBackgroundImage;

        /// <summary>
        /// フレンドのGameObject
        /// </summary>
        [SerializeField]
        private GameObject gameObjectFriend;

        /// <summary>
        /// アバターのGameObject
        /// </summary>
        [SerializeField]
        private GameObject gameObjectAvatar;
        
        /// <summary>
        /// アバターの種類プロパティ
        /// </summary>
        public AvatarType AvatarType => avatarType;

        /// <summary>
        /// フレンドの動物のハートのGameObjectのプロパティ
        /// </summary>
        public GameObject GameObjectHearts => this.gameObjectHearts;
        
        /// <summary>
        /// 背景のプロパティ
        /// </summary>
        public Image Background => this.background;

        /// <summary>
        /// 表示されているときの背景のプロパティ
        /// </summary>
        public Sprite LockBackgroundImage => this.lockBackgroundImage;

        /// <summary>
        /// フレンドのGameObjectのプロパティ
        /// </summary>
        public GameObject GameObjectFriend => this.gameObjectFriend;

        /// <summary>
        /// アバターのGameObjectのプロパティ
        /// </summary>
        public GameObject GameObjectAvatar => this.gameObjectAvatar;
        
        /// <summary>
        /// 初期化処理
        /// </summary>
        protected override void Start()
        {
            base.Start();
            this.RegisterEventActivationHandler(true);
            
            // Any value outside the six declared avatar kinds, such as a cast integer, reaches
            // default and throws.
            switch (AvatarType)
            {
                // These three need no set-up here, so their button keeps its scene state.
                case AvatarType.Casual:
                case AvatarType.Princess:
                case AvatarType.Japanism:
                    break;
                case AvatarType.Rabbit:
                case AvatarType.Squirre:
                case AvatarType.Clown:
                    Initialize();
                    break;
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        private void Initialize()
        {
            // Available friends get the unlocked look and the rest the locked look; nothing else
            // changes either way.
            if (this.GetPresenter().AvailableFriend(AvatarType))
            {
                HideHearts();
            }
            else
            {
                ShowLock();
            }
        }
        
        /// <summary>
        /// ハートを隠した状態
        /// </summary>
        private void HideHearts()
        {
            // Opaque white is the neutral tint, so the avatar sprite shows in its own colors.
            GameObjectAvatar.GetComponent<Image>().color = new Color(1, 1, 1, 1);
            GameObjectHearts.SetActive(false);
        }

        /// <summary>
        /// ロック画面を表示した状態
        /// </summary>
        private void ShowLock()
        {
            // Only the locked path changes the background sprite and turns on the friend object.
            Background.sprite = LockBackgroundImage;
            GameObjectFriend.SetActive(true);
        }
    }
}
