/*
 * A target the player crushes by tapping it, but only while the shared ring target is in bounds
 * and its Id equals this object's instance ID. SetKilled plays "Crush" and disables the collider.
 * Kill adds one point and deactivates the object.
 */
using System.Collections.Generic;
using CAFU.Core.Presentation.View;
using CAFU.Point.Presentation.Presenter;
using ExtraCollection;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.Soltadex.Presentation.View.Intestine
{
    public class KillOnTap: UIBehaviour, IView
    {
        [SerializeField]
        private Animator _anim;

        /// <summary>
        /// Records crushed instance IDs so that a repeated SetKilled call does nothing. Only this
        /// object's own ID is ever stored here.
        /// </summary>
        private readonly IDictionary<int, bool> _killedMap = new Dictionary<int, bool>();

        protected override void OnEnable()
        {
            base.OnEnable();
            var presenter = this.GetPresenter<JalsaTia.Soltadex.Presentation.Presenter.IntestinePresenter>();
            this.RegisterEventActivationHandler(true);

            this.OnPointerDownAsObservable()
                .Where(_ =>
                    {
                        var trueValue = true;
                        return presenter.RingTargetState.InBounds.Value == trueValue;
                    })
                .Where(_ =>
                    {
                       return presenter.RingTargetState.Id == gameObject.GetInstanceID();
                    })
                .Take(1)
                .TakeUntilDisable(this)
                .Subscribe(_ =>
                    {
                        SetKilled();
                    })
                .AddTo(this);
        }

        public void SetKilled()
        {
            var instanceId = gameObject.GetInstanceID();
            if (_killedMap.GetOrDefault(instanceId))
            {
                return;
            }

            _killedMap[instanceId] = true;
            _anim.SetTrigger("Crush");
            GetComponent<CircleCollider2D>().enabled = false;
        }

        public void Kill()
        {
            this.GetPresenter<IPointPresenter>().AddPoint(1);

            gameObject.SetActive(false);
        }
    }
}
