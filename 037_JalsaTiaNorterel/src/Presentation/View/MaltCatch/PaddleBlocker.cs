/*
 * Stops the paddle from following the pointer as soon as this element is pressed. It lets the
 * paddle follow again when the pausable presenter reports that the common dialog scene has
 * unloaded.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Norterel.Presentation.Presenter;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UniRx.Triggers;

namespace JalsaTia.Norterel.Presentation.View.MaltCatch
{
    public class PaddleBlocker : UIBehaviour, IView
    {
        [SerializeField]
        private Paddle Paddle;

        protected override void Start()
        {
            this.OnPointerDownAsObservable()
                .Subscribe(_ => Paddle.PositionUpdatable = false)
                .AddTo(this);

            this.GetPresenter<IPausablePresenter>().OnUnloadCommonDialogSceneAsObservable()
                .Subscribe(_ => Paddle.PositionUpdatable = true)
                .AddTo(this);
        }
    }
}
