/*
 * Plays a landing timeline at the spot where something first hits the ground. The first 2D
 * collision on the serialized collider moves the animator bound to that timeline's track to the
 * colliding object's position and plays the timeline.
 */
using CAFU.Core.Presentation.View;
using System.Linq;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Torvivan.Data.Entity;
using JalsaTia.Torvivan.Domain.Enumerates;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Playables;

namespace JalsaTia.Torvivan.Presentation.View.KickShoe
{
    public class GroundCollider : UIBehaviour, IView
    {
        [SerializeField] private Collider2D _collider = default;
        [SerializeField] private TimelineName.KickShoe _playOnPut = default;

        protected override void Start()
        {
            base.Start();

            // Take(1) makes only the first collision count; later hits do not replay the timeline.
            this._collider
                .OnCollisionEnter2DAsObservable()
                .Take(1)
                .Subscribe(it => PlayTimelineAtCollidedPoint(it.collider.transform))
                .AddTo(this);
        }
        
        private void PlayTimelineAtCollidedPoint(Transform collidedTransform)
        {
            var director = this.GetPresenter().GetPlayableDirector(_playOnPut);
            // Looks up the output by the stream name "Animation Track", so the timeline asset must
            // contain a track named exactly that.
            var output = director.playableAsset.outputs.FirstOrDefault(o => o.streamName.Equals ("Animation Track"));
            // The track must be bound to an Animator; the cast and the position change below rely
            // on that binding.
            var animator = (Animator) director.GetGenericBinding(output.sourceObject);
            animator.transform.position = collidedTransform.position;
            director.Play();
        }
    }
}
