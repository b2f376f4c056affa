/*
 * Dims everything except the focused element. The presenter's set-film event fires the Animator's
 * "Show" trigger and its cut-film event fires "Hide". Both subscriptions are disposed with this
 * object.
 */
using CAFU.Core.Presentation.View;
using UniRx;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Galrodex.Presentation.View.Wrap {
    /// <summary>
    /// 注目するもの以外を暗くする
    /// </summary>
    [RequireComponent(typeof(Animator))]
    public class AttentionCut : MonoBehaviour, IView {
        private RectTransform RectTransform { get; set; }
        private Animator Animator { get; set; }

        private void Start() {
            this.RegisterEventActivationHandler();
            this.RectTransform = GetComponent<RectTransform>();
            this.Animator = GetComponent<Animator>();
            // Show and Hide only set triggers, so the visible change comes from the Animator
            // controller's transitions.
            this.GetPresenter().OnSetFilmAsObservable()
                .Subscribe(_ => this.Show())
                .AddTo(this);
            this.GetPresenter().OnCutFilmAsObservable()
                .Subscribe(_ => this.Hide())
                .AddTo(this);
        }

        /// <summary>
        /// 表示する
        /// </summary>
        private void Show() {
            this.Animator.SetTrigger("Show");
        }

        /// <summary>
        /// 非表示にする
        /// </summary>
        private void Hide() {
            this.Animator.SetTrigger("Hide");
        }
    }
}
