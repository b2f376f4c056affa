/*
 * Runs an invisible tap target used to stop the moving wrap. It starts inactive and transparent
 * and becomes active each time the presenter reports the wrap started moving. On pointer down it
 * hides itself before calling OnClickMovingWrapArea, so one press per movement reaches the
 * presenter.
 */
using CAFU.Core.Presentation.View;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using UnityModule;

namespace JalsaTia.Galrodex.Presentation.View.Wrap
{
    [RequireComponent(typeof(Image))]
    public class WrapStopArea : UIBehaviour , IView
    {        
        protected override void Start()
        {
            base.Start();
            
            this.RegisterEventActivationHandler(true);

            // 透明で非アクティブにしておく
            gameObject.SetActive(false);
            var image = GetComponent<Image>();
            // The colour is cleared so the area is invisible while still being a UI Image that
            // receives pointer events.
            image.color = Color.clear;
            
            // ラップが動きだしたらアクティブにする
            this.GetPresenter()
                .OnStartWrapMovingAsObservable()
                .Subscribe(_ => {
                    gameObject.SetActive(true);
                })
                .AddTo(this);
            
            // クリックしたら非アクティブに
            this.OnPointerDownAsObservable()
                .Subscribe(_ => {
                    gameObject.SetActive(false);
                    this.GetPresenter().OnClickMovingWrapArea();
                })
                .AddTo(this);
        }
    }
}
