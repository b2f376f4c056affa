/*
 * Shows a guide while the wrap moves, in every round. It sets the Animator's "Show" trigger on the
 * start-moving stream and "Hide" on the stop-moving stream.
 */
using CAFU.Core.Presentation.View;
using UnityEngine;
using UniRx;

namespace JalsaTia.Galrodex.Presentation.View.Wrap
{
    [RequireComponent(typeof(Animator))]
    public class WrapRectGuide : MonoBehaviour, IView
    {
        private Animator Animator { get; set; }

        // 動きだした時guide表示する
        private void Start()
        {
            Animator = GetComponent<Animator>();

            this.GetPresenter()
                .OnStartWrapMovingAsObservable()
                .Subscribe(_ => {
                    Animator.SetTrigger("Show");
                })
                .AddTo(this);

            this.GetPresenter()
                .OnStopWrapMovingAsObservable()
                .Subscribe(_ => {
                    Animator.SetTrigger("Hide");
                })
                .AddTo(this);
        }
    }
}
