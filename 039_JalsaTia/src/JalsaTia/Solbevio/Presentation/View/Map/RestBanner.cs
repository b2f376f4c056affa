/*
 * Shows or hides a rest banner for one player. After the started event, it watches the player at
 * PlayOrder. On each update, it turns every component in EnableComponents on when that player is
 * resting and off otherwise.
 */
using System;
using CAFU.Core.Presentation.View;
using CAFU.LazyEventHook.Presentation.Presenter;
using JalsaTia.Solbevio.Domain.Model;
using JalsaTia.Solbevio.Presentation.Presenter;
using UniRx;
using UnityEngine;

namespace JalsaTia.Solbevio.Presentation.View.Map
{
    /// <summary>
    /// 各プレイヤーが休んでいるかどうかの表示
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public class RestBanner : MonoBehaviour, IView
    {
        /// <summary>
        /// プレイ順
        /// </summary>
        public int PlayOrder;

        /// <summary>
        /// 休みかどうかの判定によって有効/無効にするコンポーネント
        /// </summary>
        public Behaviour[] EnableComponents;

        void Start()
        {
            this.GetPresenter<ILazyEventHookPresenter>().StartedAsObservable
                    .Subscribe(_ => this.OnStarted())
                    .AddTo(this);
        }

        private void OnStarted()
        {
            // プレイヤーが休みかどうかを監視。休みかどうかに応じて表示を切り替える
            {
                this.GetPresenter<IPlayerPresenter>().GetPlayerAsObservable(this.PlayOrder)
                .Subscribe(player =>
                {
                    // The value is applied on every emission, not only when it changes, so the
                    // components match the latest player state.
                    this.ChangeActive(player.IsResting);
                })
                .AddTo(this);
            }
        }

        /// <summary>
        /// 指定したコンポーネントの有効/無効を切り替える
        /// </summary>
        /// <param name="activate"></param>
        private void ChangeActive(bool activate)
        {
            // An empty EnableComponents array leaves the banner unchanged, and the array must not
            // be null.
            foreach (var com in this.EnableComponents)
            {
                com.enabled = activate;
            }
        }
    }
}
