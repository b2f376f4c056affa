/*
 * Runs an invisible tap target for cutting the film. It starts inactive and transparent, becomes
 * active when the presenter reports a film was set, and on pointer down hides itself before
 * calling OnClickFilmCutArea. Because it deactivates on the first press, each film yields one cut
 * click.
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
    public class WrapCutArea : UIBehaviour , IView
    {        
        protected override void Start()
        {
            base.Start();

            // Registered with true, unlike Dish, which passes false.
            this.RegisterEventActivationHandler(true);

            // 透明で非アクティブにしておく
            gameObject.SetActive(false);
            var image = GetComponent<Image>();
            // The colour is cleared so the area is invisible while still being a UI Image that
            // receives pointer events.
            image.color = Color.clear;
            
            // ラップが出たらアクティブにする
            this.GetPresenter()
                .OnSetFilmAsObservable()
                .Subscribe(_ => {
                    // The subscription is to a presenter stream, so it still fires while this
                    // object is inactive and can switch it back on.
                    gameObject.SetActive(true);
                })
                .AddTo(this);
            
            // クリックしたら非アクティブに、切るメソッドが呼び出す
            this.OnPointerDownAsObservable()
                .Subscribe(_ => {
                    gameObject.SetActive(false);
                    this.GetPresenter().OnClickFilmCutArea();
                })
                .AddTo(this);
        }
    }
}
