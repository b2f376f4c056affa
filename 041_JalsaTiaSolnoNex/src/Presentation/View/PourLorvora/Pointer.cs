/*
 * A tap target that reports one release to the presenter and then removes itself. Start sets up
 * event activation. A TopCenter pointer arms its pointer handlers at once; any other pointer waits
 * until the OpenLorvoraPost timeline's graph stops. On release the pointer notifies the presenter
 * and destroys its own game object. For TopLeft or BottomRight it also plays the matching grab
 * timeline.
 */
using System;
using UnityEngine;
using CAFU.Core.Presentation.View;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;
using UnityModule;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Data.Entity;
using JalsaTia.SolnoNex.Presentation.Presenter;
using UnityEngine.UI;

namespace JalsaTia.SolnoNex.Presentation.View.PourLorvora
{
    //====================================================================================================
    /// <summary>
    /// カーソルのビュー
    /// </summary>
    //====================================================================================================
    public class Pointer : UIBehaviour, IView
    {
        #region // SERIALIZE FIELDS 

        // 画像のポジション
        [SerializeField] private PointerPosition pointerPosition;

        #endregion

        #region // PROPERTIES

        private PointerPosition PointerPosition => pointerPosition;

        #endregion

        #region // UNITY CALLBACK METHODS

        // 開始時
        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler(true);

            // Only a TopCenter pointer can be tapped from the start. The other positions have no
            // handlers until OpenLorvoraPost finishes, so taps during that timeline do nothing.
            if (this.PointerPosition == PointerPosition.TopCenter)
            {
                this.RegistPointerEvents();
            }
            else
            {
                this.GetPresenter()
                    .GetPlayableDirector(TimelineName.PourLorvora.OpenLorvoraPost)
                    .OnGraphStopAsObservable()
                    .Subscribe(_ => {
                        this.RegistPointerEvents();
                    });
            }
        }

        #endregion

        #region // METHODS

        // ポインターのイベントを登録する
        private void RegistPointerEvents()
        {
            // The empty pointer-down subscription gives this object a down handler. Unity's event
            // system sends pointer-up only to the object that took the press, so without it the
            // release stream below would not fire.
            this.OnPointerDownAsObservable()
                .Subscribe();

            // Unity's Destroy takes effect after the current frame, so the switch after it still
            // runs and starts the grab timeline. The click is reported before any of this.
            this.OnPointerUpAsObservable()
                .Subscribe(_ => {
                    // ポインターのクリックを通知
                    this.GetPresenter()
                        .OnClickPointer();

                    //　カーソルオブジェクトを破棄
                    Destroy(this.gameObject);

                    // グラブの表示
                    switch (this.PointerPosition)
                    {
                        // 上中心の場合は何もしない
                        case PointerPosition.TopCenter:
                            break;
                        // 上左の場合はグラブ（左上）を表示
                        case PointerPosition.TopLeft:
                            this.GetPresenter()
                                .GetPlayableDirector(TimelineName.PourLorvora.Show_GrabLT)
                                .Play();
                            break;
                        // 下右の場合はグラブ（右下）を表示
                        case PointerPosition.BottomRight:
                            this.GetPresenter()
                                .GetPlayableDirector(TimelineName.PourLorvora.Show_GrabRB)
                                .Play();
                            break;
                        default:
                            // A position outside the three handled values throws here, after the
                            // click has been reported and the destroy requested.
                            throw new ArgumentOutOfRangeException();
                    }
                });
        }

        #endregion
    }
}
