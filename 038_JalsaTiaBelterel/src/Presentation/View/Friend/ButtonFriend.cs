/*
 * Shows one friend avatar's button and turns a completed tap on an available friend into a
 * navigation request to the presenter. Start registers the activation handler. For Rabbit, Squirre
 * and Clown, it first sets the look: hearts hidden when the friend is available, lock background
 * and friend object shown otherwise. Casual, Princess and Japanism skip that step. Every press is
 * checked against AvailableFriend, with voice, haptic and animation feedback for locked friends.
 * The first press on an available friend waits for a tap, then logs analytics and calls
 * OnTapFriendButton.
 */
using System;
using System.Security.Policy;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics;
using JalsaTia.Belterel.Application.Enumerate;
using UniRx;
using UniRx.Triggers;
using UnityModule;
using UnityModule.HapticFeedback;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using AccessorUtility;
using FirebaseAnalytics = JalsaTia.Belterel.Application.FirebaseAnalytics;
using FirebaseAnalyticsPRNM = JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<JalsaTia.Belterel.Application.FirebaseAnalytics>;

namespace JalsaTia.Belterel.Presentation.View.Friend
{
    /// <summary>
    /// 友達ボタン
    /// </summary>
    public class ButtonFriend : UIBehaviour, IButtonView, IAnimatorAccessor
    {
        #region シリアライズ

        /// <summary>
        /// アバター種別
        /// </summary>
        [SerializeField]
        private AvatarType avatarType;

        /// <summary>
        /// ハート全体
        /// </summary>
        [SerializeField]
        private GameObject gameObjectHearts;

        /// <summary>
        /// 背景
        /// </summary>
        [SerializeField]
        private Image background;

        /// <summary>
        /// ロック用背景
        /// </summary>
        [SerializeField]
        private Sprite lockBackgroundImage;

        /// <summary>
        /// オブジェクト 友達
        /// </summary>
        [SerializeField]
        private GameObject gameObjectFriend;

        #endregion

        #region プロパティ

        /// <summary>
        /// アバター種別
        /// </summary>
        public AvatarType AvatarType => avatarType;

        #endregion

        #region GameObject

        /// <summary>
        /// ハート全体
        /// </summary>
        public GameObject GameObjectHearts => gameObjectHearts;

        #endregion

        #region 画像

        /// <summary>
        /// 背景
        /// </summary>
        public Image Background => background;

        #endregion

        #region Sprite

        /// <summary>
        /// ロック用背景
        /// </summary>
        public Sprite LockBackgroundImage => lockBackgroundImage;

        #endregion


        #region オブジェクト

        /// <summary>
        /// オブジェクト 友達
        /// </summary>
        public GameObject GameObjectFriend => gameObjectFriend;

        #endregion

        #region イベント
        
        /// <summary>
        /// 初期化
        /// </summary>
        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler();

            // Avatar types not listed here get no subscription, so their button never responds.
            switch (AvatarType)
            {
                case AvatarType.Casual:
                case AvatarType.Princess:
                case AvatarType.Japanism:
                    // 各IUIEventHandlerメソッドの呼び出しをフックするイベントストリームを購読開始
                    StartObservingOnPointerDown();
                    break;
                case AvatarType.Rabbit:
                case AvatarType.Squirre:
                case AvatarType.Clown:
                    Initialize();
                    // 各IUIEventHandlerメソッドの呼び出しをフックするイベントストリームを購読開始
                    StartObservingOnPointerDown();
                    break;
            }

        }
        #endregion

        #region private
        /// <summary>
        /// 初期化
        /// </summary>
        private void Initialize()
        {
            // Availability is read once here for the visuals; the press filter checks it again on
            // every press.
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
        /// ハート削除
        /// </summary>
        private void HideHearts()
        {
            GameObjectHearts.SetActive(false);
        }

        /// <summary>
        /// ロック表示
        /// </summary>
        private void ShowLock()
        {
            // The original background sprite is replaced, not saved, so nothing in this class
            // restores it.
            Background.sprite = LockBackgroundImage;
            GameObjectFriend.SetActive(true);
        }

        /// <summary>
        /// 友達ボタンタップ
        /// </summary>
        private void OnPointerDown()
        {
            // The label is the lowercased enum name, so AvatarType.Rabbit is logged as rabbit.
            FirebaseAnalyticsPRNM.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "friend", AvatarType.ToString().ToLower());
            this.GetPresenter().OnTapFriendButton(AvatarType);
        }

        #endregion

        #region Rx

        /// <summary>
        /// 各IUIEventHandlerメソッドの呼び出しをフックするイベントストリームを購読開始
        /// </summary>
        private void StartObservingOnPointerDown()
        {
            this.OnPointerDownAsObservable()
                .Where(_ =>
                {
                    // This filter sits before Take(1), so presses on a locked friend are rejected
                    // without ending the stream. They can repeat, and each one plays the feedback
                    // again.
                    if (this.GetPresenter().AvailableFriend(AvatarType))
                    {
                        this.GetPresenter().PlayUnavailableVoice(true);

                        return true;
                    }
                    this.GetPresenter().PlayUnavailableVoice(false);

                    // バイブレーション
                    if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        // The haptic error is sent only on iOS; other platforms get just the voice
                        // and the animation.
                        TapticEngine.Notification(TapticNotificationType.Error);
                    }

                    // アニメーション実行
                    this.Animator().SetTrigger("PumpDeactive");

                    // Returning false keeps the stream open for the next press.
                    return false;
                })
                .Take(1)
                // もしシーン遷移時かつボタン遷移中にタップされてしまうとActivateで止めた入力イベント制御を回避してしまうので
                // RaycastTarget制御フラグをこのViewで持たず、RaycastTargetの値を見て判断するようにしました
                .SelectMany(_ => this.TapAsObservable(true).Take(1))
                .Subscribe(_ =>
                {
                    // Runs at most once per component, because both the outer and the inner stream
                    // take a single item.
                    OnPointerDown();
                })
                .AddTo(this);
        }
        #endregion
    }
}
