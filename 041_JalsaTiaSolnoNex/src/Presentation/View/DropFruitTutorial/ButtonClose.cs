/*
 * Close button for the tutorial. Start registers the event activation handler and caches the
 * Image. It then wires two routes into the presenter's OnClickButtonClose, each logging its own
 * label: the first pointer down, and the first Escape press made while the image takes raycasts.
 * Each route then continues through TapAsObservable.
 */
using System;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.SolnoNex.Presentation.Presenter;
using JalsaTia.SolnoNex.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.SolnoNex.Presentation.View.DropFruitTutorial
{
    public class ButtonClose : UIBehaviour, IButtonView
    {
        #region property

        private Image Image { get; set; }

        #endregion

        #region public,protected and private methods

        protected override void Start()
        {
            base.Start();
            this.RegisterEventActivationHandler();
            
            Image = GetComponent<Image>();

            this.OnPointerDownAsObservable()
                .Take(1)
                .SelectMany(_ => this.TapAsObservable())
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap("drop_fruit_tutorial", "close");
                    this.GetPresenter().OnClickButtonClose();
                });
            
            // Escape counts only while the image is raycast-enabled. Like the pointer route, it is
            // limited to its first qualifying press.
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .Where(_ => Image.raycastTarget)
                .Take(1)
                .SelectMany(_ => this.TapAsObservable())
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap("drop_fruit_tutorial", "close_android");
                    this.GetPresenter().OnClickButtonClose();
                });
        }
        
        #endregion
    }
}
