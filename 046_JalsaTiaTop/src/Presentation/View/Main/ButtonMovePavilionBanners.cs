/*
 * Scrolls the pavilion banners in the direction set in the Inspector. Each press is handled by
 * three independent pointer-down subscriptions: tap feedback, a switch of the scroll mode to
 * Digital, and a throttled scroll request.
 */
#region

using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Top.Application.Enumerate;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;

#endregion

namespace JalsaTia.Top.Presentation.View.Main
{
    /// <inheritdoc cref="IButtonView"/>
    /// <inheritdoc cref="IView"/>
    /// <summary>
    ///     Button view for Main scene
    /// </summary>
    public class ButtonMovePavilionBanners : UIBehaviour, IButtonView, IView
    {
        #region Inspector

        /// <summary>
        /// Inspectorに表示して bool check するかどうかを決める
        /// Update 回す案もあるが、今回は Inspector 表示で
        /// </summary>
        [SerializeField] private ScrollDirection scrollDirection;
        
        #endregion Inspector

        #region Properties
        
        /// <summary>
        /// スクロール方向
        /// </summary>
        private ScrollDirection ScrollDirection => scrollDirection;

        #endregion Properties
        
        #region Life Cycles

        /// <summary>
        ///     OnStart event
        /// </summary>
        protected override void Start()
        {
            base.Start();
    
            // Tap feedback runs on every press, without throttling.
            this.OnPointerDownAsObservable()
                .Subscribe(_ =>
                {
                    this.Tap(false, false);
                });

            // The switch to Digital scroll mode also runs on every press, separately from the
            // throttled scroll request below.
            this.OnPointerDownAsObservable()
                .Subscribe(_ => { this.GetPresenter().ChangePavilionScrollMode(PavilionScrollMode.Digital); });

            // ThrottleFirstFrame(5) passes a press and ignores further presses for the next 5
            // frames. Only the scroll request is limited this way.
            this.OnPointerDownAsObservable()
                .ThrottleFirstFrame(5) // 誤操作及び連打によるクラッシュ対策
                .Subscribe(_ => { this.GetPresenter().OnTapButtonMovePavilions(ScrollDirection); });
        }
        #endregion Life Cycles
    }
}
