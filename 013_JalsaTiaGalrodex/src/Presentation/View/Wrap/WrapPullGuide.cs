/*
 * Shows a pull guide animation only in the first round, index 0. The "Show" trigger fires when the
 * wrap starts moving, and the "Hide" trigger fires when pulling the film begins. In later rounds
 * neither trigger is set, so the guide stays in whatever state the animator is in.
 */
using CAFU.Core.Presentation.View;
using UnityEngine;
using UniRx;

namespace JalsaTia.Galrodex.Presentation.View.Wrap
{
    [RequireComponent(typeof(Animator))]
    public class WrapPullGuide : MonoBehaviour, IView
    {
        private Animator Animator { get; set; }

        // 動きだした時guide表示する
        private void Start()
        {
            Animator = GetComponent<Animator>();
            
            this.GetPresenter()
                .OnStartWrapMovingAsObservable()
                .Subscribe(_ => {
                    // 最初のラウンドだけ guide表示
                    if (this.GetPresenter().GetCurrentRoundModel().Round == 0)
                    {
                        // The round is read from the presenter at the time of the event, not
                        // cached at Start.
                        Animator.SetTrigger("Show");
                    }
                })
                .AddTo(this);

            this.GetPresenter()
                .OnBeginPullingFilmAsObservable()
                .Subscribe(_ => {
                    // 最初のラウンドだけ guide非表示
                    if (this.GetPresenter().GetCurrentRoundModel().Round == 0)
                    {
                        Animator.SetTrigger("Hide");
                    }
                })
                .AddTo(this);
        }
    }
}
