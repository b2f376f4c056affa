using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Timeline;
using UnityEngine.Playables;
using CAFU.Core.Extension;
using UniRx;
using CAFU.Core.Presentation.View;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using ExtraLinq;

namespace JalsaTia.Norterel.Presentation.View.Common {
    /// <summary>
    /// アルファ値同期レイキャスト有無 / Alpha value sync raycast presence or absence
    /// </summary>
    public class SyncAlphaRaycast : UIBehaviour,
            IView {
        /// <summary>
        /// 画像 / Image
        /// </summary>
        Image Image;

        /// <summary>
        /// 通知（開始時） / Notice (start)
        /// </summary>
        protected override void Start() {
            // 前処理 / Preprocess
            Image = GetComponent<Image>();

            // アルファ値が1.0ならレイキャスト有効化 / If alpha value is 1.0, enable raycast
            Image
                .ObserveEveryValueChanged(
                    x => x
                        .color
                        .a
                )
                .Where(
                    x => x == 1.0f
                )
                .Where(
	                _  => !Image.raycastTarget
                )
                .Subscribe(
                    _ => Enable()
                )
                .AddTo(this);

            // されていない場合は無効化 / Disable if not
            Image
                .ObserveEveryValueChanged(
                    x => x
                        .color
                        .a
                )
                .Where(
                    x => x != 1.0f
                )
                .Where(
                    _ => Image.raycastTarget
                )
                .Subscribe(
                    _ => Disable()
                )
                .AddTo(this);

            // 最初の状態調整のフェードが処理されない場合に備えて確認 / Check in case the fade for the first state adjustment is not processed
            if(Image.color.a == 1.0f) {
                // Sets the starting state straight away, since the observers only act when the
                // alpha changes later.
                Enable();
            } else {
                Disable();
            }
        }

        /// <summary>
        /// 有効化 / enable
        /// </summary>
        private void Enable() {
            // The image takes taps only while it is fully opaque (alpha exactly 1.0), so it cannot
            // be tapped during a fade.
            Image.raycastTarget = true;
        }

        /// <summary>
        /// 無効化 / disable
        /// </summary>
        private void Disable() {
            Image.raycastTarget = false;
        }
    }
}
