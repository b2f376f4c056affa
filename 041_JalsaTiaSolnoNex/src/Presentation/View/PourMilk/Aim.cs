/*
 * Places the aim marker and reports Guide collisions to the presenter. On each person change,
 * Render moves the marker to the height for the current order's Lorvora serving and swaps its
 * sprite for the person's aim icon. There are two trigger streams, one on this object and one on
 * the overflow object. Each passes only colliders that carry a Guide component and calls the
 * matching presenter handler.
 */
using UnityEngine;
using CAFU.Core.Presentation.View;
using UniRx;
using UniRx.Triggers;
using System.Collections.Generic;
using JalsaTia.SolnoNex.Domain.Enumerates;
using UnityEngine.UI;
using JalsaTia.SolnoNex.Presentation.Presenter;
using JalsaTia.SolnoNex.Domain.Model;

namespace JalsaTia.SolnoNex.Presentation.View.PourMilk
{
    //====================================================================================================
    /// <summary>
    /// 狙いのビュー
    /// </summary>
    //====================================================================================================
    public class Aim: MonoBehaviour, IView
    {
        #region // CONSTANTS

        // 盛り量別の狙い位置
        private static readonly Dictionary<HelpingType, float> POSITION_Y_MAP =
            new Dictionary<HelpingType, float> {
                { HelpingType.Large, -150},
                { HelpingType.Medium, -264.2f},
                { HelpingType.Small, -378.4f},
            };

        #endregion

        #region // SERIALIZE FIELDS 

        // あふれた判定オブジェクト
        [SerializeField] private GameObject overflowGameObject;

        #endregion

        #region // PROPERTIES

        /// <summary>
        /// The overflow object has its own trigger area. Unity sends 2D trigger events only when
        /// one of the two colliders has a Rigidbody2D.
        /// </summary>
        private GameObject OverflowGameObject => overflowGameObject;

        #endregion

        #region // MONO BEHAIVIOR CALLBACK METHODS

        // 開始時
        void Start()
        {
            // 変更時のストリーム
            this.GetPresenter()
                .OnChangePersonAsObservable()
                .Subscribe(_ => {
                    // Render runs only on person changes, so the marker keeps its scene placement
                    // and sprite until the first change arrives.
                    this.Render();
                });

            // ガイドが狙い領域に入った時
            this.OnTriggerEnter2DAsObservable()
                .Where(x => x.gameObject.GetComponent<Guide>() != null)
                .Subscribe(_ => {
                    // This fires on every entry, so a Guide that leaves and comes back reports
                    // again. Colliders without a Guide are ignored.
                    this.GetPresenter()
                        .OnTriggerEnter2DIntoAimingArea();
                });

            // ガイドがあふれ領域に入った時
            this.OverflowGameObject.OnTriggerEnter2DAsObservable()
                .Where(x => x.gameObject.GetComponent<Guide>() != null)
                .Subscribe(_ => {
                    // Entries here are caught by the overflow object's collider, not this
                    // object's, but they are reported to the same presenter.
                    this.GetPresenter()
                        .OnTriggerEnter2DIntoOverflowArea();
                });
        }

        #endregion

        #region // METHODS

        // レンダリング
        private void Render()
        {
            // The height comes from the order's Lorvora serving: a large serving puts the target
            // at -150, with about 114.2 less for each step smaller. A missing Lorvora entry or
            // serving type throws.
            OrderModel orderModel = this.GetPresenter()
                .GetCurrentOrderModel();

            // ポジション変更
            this.GetComponent<RectTransform>()
                .anchoredPosition = new Vector2(0, POSITION_Y_MAP[orderModel.HelpingMap[PourType.Lorvora]]);

            // スプライト変更
            this.GetComponent<Image>()
                .sprite = this.GetPresenter()
                .GetCurrentPersonModel()
                .AimIconImage;
        }

        #endregion
    }
}
