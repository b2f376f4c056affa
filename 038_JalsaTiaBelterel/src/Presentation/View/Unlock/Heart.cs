/*
 * Drives one heart icon on the Unlock screen, identified by avatar type and index. At Start it
 * turns transparent unless the presenter reports that heart unlocked, then listens for the
 * presenter's show-heart signal. When the signal passes ShowHeart for this heart, the icon turns
 * opaque, watches both voice timelines for their stop, and plays the SetHeart timeline with its
 * own Animator bound; a stop of either voice timeline reports the avatar type back through
 * ShownHeart.
 */
using System;
using AccessorUtility;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Belterel.Application.Enumerate;
using static JalsaTia.Belterel.Application.Enumerate.TimelineName;
using JalsaTia.Belterel.Data.Entity;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TimelineName = JalsaTia.Belterel.Application.Enumerate.TimelineName;

namespace JalsaTia.Belterel.Presentation.View.Unlock
{
    /// <summary>
    /// フレンドごとのハートView
    /// </summary>
    public class Heart : UIBehaviour, IView, IAnimatorAccessor
    {
        /// <summary>
        /// アバターの種類
        /// </summary>
        [SerializeField]
        private AvatarType avatarType;
        
        /// <summary>
        /// ハートの取得位置
        /// </summary>
        [SerializeField]
        private int index;

        /// <summary>
        /// アバターの種類プロパティ
        /// </summary>
        public AvatarType AvatarType => this.avatarType;
        
        /// <summary>
        /// ハートの取得位置プロパティ
        /// </summary>
        public int Index => this.index;
        
        /// <summary>
        /// 初期化処理
        /// </summary>
        protected override void Start()
        {
            base.Start();
            Initialize();
            // Subscribes even for hidden hearts, since a later signal is what reveals them.
            StartOnShowHeart();
        }
        
        /// <summary>
        /// 初期化処理
        /// </summary>
        private void Initialize()
        {
            if (!this.GetPresenter().UnlockedHeart(AvatarType, Index))
            {
                Hide();
            }
        }

        /// <summary>
        /// ハートを非表示
        /// </summary>
        private void Hide()
        {
            // Only alpha goes to zero; the object stays active so its subscription and Animator
            // keep working.
            GetComponent<Image>().color = new Color(1,1,1, 0);
        }

        /// <summary>
        /// ハートの表示監視を開始
        /// </summary>
        private void StartOnShowHeart()
        {
            // The filter lets the signal through only when ShowHeart returns true for this avatar
            // type and index.
            this.GetPresenter().OnShowHeartAsObservable()
                .Where(_ => this.GetPresenter().ShowHeart(AvatarType, Index))
                .Subscribe(_ => OnShowHeart())
                .AddTo(this);
        }

        /// <summary>
        /// ハートが表示された
        /// </summary>
        private void OnShowHeart()
        {
            Show();
            // Stop watchers are attached before SetHeart is played, so they are in place for the
            // whole run.
            StartObservingFinishedSetHeartTimeline();
            StartSetHeartTimeline();
        }
        
        /// <summary>
        /// 表示の状態にする
        /// </summary>
        private void Show()
        {
            GetComponent<Image>().color = new Color(1,1,1, 1);
        }

        /// <summary>
        /// ハートタイムラインの終了監視を開始
        /// </summary>
        private void StartObservingFinishedSetHeartTimeline()
        {
            // Either voice timeline stopping counts as this heart finished.
            this.GetPresenter().GetPlayableDirector(TimelineName.Unlock.VoiceHeartGet)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ => FinishedSetHeartTimeline());
            this.GetPresenter().GetPlayableDirector(TimelineName.Unlock.VoiceHeartGetFirst)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ => FinishedSetHeartTimeline());
        }

        /// <summary>
        /// ハートタイムラインが終了した
        /// </summary>
        private void FinishedSetHeartTimeline()
        {
            this.GetPresenter().ShownHeart(AvatarType);
        }

        /// <summary>
        /// ハートのタイムライン開始し
        /// </summary>
        private void StartSetHeartTimeline()
        {
            // Binding this heart's Animator to the HeartAnimation track before Play makes the
            // shared SetHeart timeline animate this heart.
            this.GetPresenter().SetGenericBindingByTrackName(TimelineName.Unlock.SetHeart, "HeartAnimation", this.Animator());
            this.GetPresenter().GetPlayableDirector(TimelineName.Unlock.SetHeart).Play();
        }
    }
}
