/*
 * Reports to the intestine presenter whether this object is the current ring target. While it
 * stays in a trigger whose object carries AreaInclusionKiller and passes the IncludesBounds2D
 * check against that object's circle bounds, InBounds is set true and Id holds this object's
 * instance ID. Leaving such a trigger sets InBounds false and Id to -1. KillOnTap compares that Id
 * with its own object's instance ID.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Soltadex.Util;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

namespace JalsaTia.Soltadex.Presentation.View.Intestine
{
    public class ToggleTargetStateOnGlance: MonoBehaviour, IView
    {
        [SerializeField]
        private Collider2D _collider;

        void Start()
        {
            var presenter = this.GetPresenter<JalsaTia.Soltadex.Presentation.Presenter.IntestinePresenter>();

            _collider.OnTriggerStay2DAsObservable()
                .Where(it =>
                    {
                        return it.gameObject.GetComponent<AreaInclusionKiller>() != null;
                    })
                .Where(it =>
                    {
                        var ringCollider = it.GetComponent<CircleCollider2D>();
                        // Overlap alone is not enough: each stay event must also pass this bounds
                        // check before the state is rewritten.
                        return ringCollider.bounds.IncludesBounds2D(_collider.bounds);
                    })
                .Subscribe(it =>
                    {
                        presenter.RingTargetState.InBounds.Value = true;
                        presenter.RingTargetState.Id = gameObject.GetInstanceID();
                    })
                .AddTo(this);

            _collider.OnTriggerExit2DAsObservable()
                .Where(it =>
                    {
                        return it.gameObject.GetComponent<AreaInclusionKiller>() != null;
                    })
                .Subscribe(_ =>
                    {
                        presenter.RingTargetState.InBounds.Value = false; 
                        presenter.RingTargetState.Id = -1; 
                    })
                .AddTo(this);
        }
    }
}
