/*
 * Mirrors the shared ring-target flag in an Animator. The ring starts in "TargetOff", then each
 * true InBounds value sets "TargetOn" and each false value sets "TargetOff".
 */
using CAFU.Core.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Soltadex.Presentation.Presenter.View.Intestine
{
    public class Ring: UIBehaviour, IView
    {
        [SerializeField]
        private Animator _anim;

        protected override void Start()
        {
            // Set before subscribing so the ring starts in its off look whatever InBounds later
            // reports.
            _anim.SetTrigger("TargetOff");

            var presenter = this.GetPresenter<IntestinePresenter>();

            presenter.RingTargetState.InBounds
                .Where(val => 
                {
                    var trueValue = true;
                    return val == trueValue;
                })
                .Subscribe(_ =>
                    {
                         _anim.SetTrigger("TargetOn");
                    })
                .AddTo(this);

            presenter.RingTargetState.InBounds
                .Where(val => !val)
                .Subscribe(_ =>
                    {
                         _anim.SetTrigger("TargetOff");
                    })
                .AddTo(this);
        }
    }
}
