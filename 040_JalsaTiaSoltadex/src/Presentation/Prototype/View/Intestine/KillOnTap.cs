/*
 * Button object that adds one point through the point presenter and deactivates itself on the
 * first tap that follows a pointer-down.
 */
using CAFU.Core.Presentation.View;
using CAFU.Point.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.Soltadex.Presentation.Prototype.View.Intestine
{
    public class KillOnTap : UIBehaviour, IButtonView, IKillable
    {
        protected override void OnEnable()
        {
            base.OnEnable();
            this.RegisterEventActivationHandler();

            // Because this is set up in OnEnable, each activation gets a fresh one-shot stream;
            // the outer First allows only one kill, and TakeUntilDisable ends the stream on
            // disable, including the disable done by Kill.
            this.OnPointerDownAsObservable()
                .SelectMany(_ => this.TapAsObservable().First())
                .First()
                .TakeUntilDisable(this)
                .Subscribe(_ => this.Kill())
                .AddTo(this);
        }

        public void Kill()
        {
            this.GetPresenter<IPointPresenter>().AddPoint(1);
            this.gameObject.SetActive(false);
        }

        GameObject IKillable.gameObject => this.gameObject;
    }
}
