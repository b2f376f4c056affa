using System;
using AccessorUtility;
using UnityEngine;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;

namespace JalsaTia.Common.Loading
{
    /// <summary>
    /// ロード画面のクラス。
    /// </summary>
    public class Loading : UIBehaviour, IAnimatorAccessor
    {
        /// <summary>
        /// Animator: Trigger Name Action.
        /// </summary>
        /// <remarks>動く</remarks>
        private const string ANIMATOR_TRIGGER_NAME_ACTION = "Action";

        /// <summary>
        /// MonoBehaviourメソッド。
        /// </summary>
        /// <returns>なし</returns>
        protected override void Start()
        {
            base.Start();
            // Each press on the loading screen replays the Action animation; it has no effect on
            // the loading itself.
            this.OnPointerDownAsObservable().Subscribe(new Action<PointerEventData>(this.OnPointerDown));
        }
        /// <summary>
        /// 更新時のイベントハンドラ。
        /// </summary>
        /// <returns>なし</returns>
        private void Update()
        {
        }
        /// <summary>
        /// ロード画面のパンプ（揺れるアニメーション）。
        /// </summary>
        /// <returns>なし</returns>
        private void Action()
        {
            this.Animator().SetTrigger(ANIMATOR_TRIGGER_NAME_ACTION);
        }
        /// <summary>
        /// クリックされた時の処理。
        /// </summary>
        /// <returns>なし</returns>
        private void OnPointerDown(PointerEventData eventData)
        {
            Action();
        }
    }
}
