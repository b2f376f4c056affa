/*
 * Chooses, once at Start, which voice object the Unlock SetHeart timeline uses, based on whether
 * the presenter says it has been played. The two GameObjects come from the inspector and are
 * exposed read-only.
 */
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using static JalsaTia.Belterel.Application.Enumerate.TimelineName;
using UnityEngine;
using UnityEngine.EventSystems;
using TimelineName = JalsaTia.Belterel.Application.Enumerate.TimelineName;

namespace JalsaTia.Belterel.Presentation.View.Unlock
{
    /// <summary>
    /// ハートタイムラインの変更クラス
    /// </summary>
    public class TimelineChanger : UIBehaviour, IView
    {
        /// <summary>
        /// アンロック後の初回時のハートのボイスタイムライン
        /// </summary>
        [SerializeField]
        private GameObject gameObjectFirstTimeTimeline;
    
        /// <summary>
        /// 通常のハートのボイスタイムライン
        /// </summary>
        [SerializeField]
        private GameObject gameObjectNormalTimeline;

        /// <summary>
        /// アンロック後の初回時のハートのボイスタイムラインのプロパティ
        /// </summary>
        public GameObject GameObjectFirstTimeTimeline => gameObjectFirstTimeTimeline;

        /// <summary>
        /// 通常のハートのボイスタイムラインのプロパティ
        /// </summary>
        public GameObject GameObjectNormalTimeline => gameObjectNormalTimeline;

        /// <summary>
        /// 初期化処理
        /// </summary>
        protected override void Start()
        {
            base.Start();
            // HasBeenPlayed false picks the first-time object and true the normal one; the choice
            // is set as the reference on the PlayVoiceNavigation track.
            this.GetPresenter().SetReferenceValueByTrackName(TimelineName.Unlock.SetHeart, "PlayVoiceNavigation", 
                !this.GetPresenter().HasBeenPlayed() ? GameObjectFirstTimeTimeline : GameObjectNormalTimeline);
        }
    }
}
