/*
 * Guide for the powder pack scene. Once the presenter reports that the preparatory opening stage
 * has finished, each pointer down on it logs a "target_guide" tap event and calls OnTapGuide on
 * the presenter.
 */
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.SolraRio.Utility;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.SolraRio.Presentation.View.DispensePowderPack
{
    /// <summary>
    /// [View] 粉包のガイド
    /// </summary>
    public class Guide : UIBehaviour, CAFU.Core.Presentation.View.IView
    {
        // UIBehaviourMethods

        protected override void Start()
        {
            base.Start();

            // 購読開始

            StartObservingPowderFolderPre();
        }

        #region 購読

        /// <summary>
        /// 粉包を開ける準備演出終了の購読を開始
        /// </summary>
        void StartObservingPowderFolderPre()
        {
            // 粉包を開ける演出終了後に購読開始
            this.GetPresenter().OnFinishPowderFolderPreObservable()
                   .Subscribe( _ => StartObservingPointerDown() );
        }

        /// <summary>
        /// タッチの購読を開始
        /// </summary>
        void StartObservingPointerDown()
        {
            // Each pointer down goes straight to the presenter, with no tap wait and no
            // CanTransition check, as many times as it happens.
            this.OnPointerDownAsObservable()
                .Subscribe( _ =>
                {
                    FirebaseAnalytics.Instance
                        .LogEventTap( this.GetPresenter( ).AnalyticsSceneName, "target_guide" );

                    this.GetPresenter( ).OnTapGuide( );
                } );
        }

        #endregion
    }
}
