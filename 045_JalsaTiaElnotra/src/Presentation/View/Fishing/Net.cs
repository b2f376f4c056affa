/*
 * Plays the net catch effect: when the presenter sends a fish position, the net moves there, plays
 * its AudioSource and fires the Animator's Catch trigger. OnEndShowNetAnimation then tells the
 * presenter the net has been shown and starts the ShowCatch timeline, in that order.
 */
using CAFU.Core.Presentation.View;
using UniRx;
using UnityEngine;
using AccessorUtility;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Elnotra.Domain.Enumerates;
using JalsaTia.Elnotra.Data.Entity;

namespace JalsaTia.Elnotra.Presentation.View.Fishing {
    public class Net : MonoBehaviour, IView, IAnimatorAccessor {

        // 変数
        private const string TRIGGER_NAME_CATCH = "Catch";

        // プロパティ

        // イベント・デリゲード

        // public・protectedメソッド

        // private・protectedメソッド
        /// <summary>
        /// 最初の1フレームだけ呼ばれる処理
        /// </summary>
        private void Start() {

            // The position is set in world space through transform.position, and it is set before
            // the trigger fires so the animation starts at the fish.
            this.GetPresenter().OnShowNetAsObservable()
                .Subscribe(fishPosition => {

                    // 魚の位置を設定する
                    transform.position = fishPosition;

                    // SEを再生する
                    GetComponent<AudioSource>().Play();

                    // Animatorを動かす
                    this.Animator().SetTrigger(TRIGGER_NAME_CATCH);
                });
        }

        /// <summary>
        /// 網アニメーションが終了したとき
        /// </summary>
        private void OnEndShowNetAnimation() {

            // 網の表示が終了したことを通知する
            this.GetPresenter().ShownNet();

            // Timelineを再生する
            this.GetPresenter().GetPlayableDirector(
                TimelineName.Fishing.ShowCatch)
                .Play();
        }
    }
}
