/*
 * Swings the kick arrow back and forth between _minDegree and _maxDegree, then locks in the angle.
 * Rotation starts when the KickShoe Start timeline's behaviour stops. It runs every frame until
 * the first OnDegreeSet signal, which ButtonAngle raises on a press. That signal stops the
 * rotation, passes the clamped angle to the presenter, sends it as a score and plays the AngleSet
 * timeline.
 */
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Torvivan.Data.Entity;
using JalsaTia.Torvivan.Domain.Enumerates;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Torvivan.Presentation.View.KickShoe
{
    public class ArrowAngle : UIBehaviour, IView
    {
        [SerializeField] private float _speed = 100;
        [SerializeField] private float _maxDegree = 80f;
        [SerializeField] private float _minDegree;
        private bool _isRotating;
        /// <summary>
        /// Direction multiplier for the rotation, flipped to -1 past the upper bound and back to +1
        /// below the lower one.
        /// </summary>
        private int _signOfSpeed = 1;

        protected override void Start()
        {
            base.Start();
            this.GetPlayableDirector<TimelineName.KickShoe, TimelineEntity.KickShoe>(TimelineName.KickShoe.Start)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    _isRotating = true;
                })
                .AddTo(this);

            var rotating = this.UpdateAsObservable()
                .Where(_ => _isRotating)
                .Subscribe(_ =>
                {
                    RotateArrow();
                })
                .AddTo(this);

            // Take(1) means only the first signal locks the angle; later ones are ignored.
            this.GetPresenter().OnDegreeSet
                .Take(1)
                .Subscribe(_ =>
                {
                    rotating.Dispose();
                    this.GetPresenter().SetDegree(GetDegree());
                    // The long cast drops the fraction, so 45.7 degrees is scored as 45.
                    this.GetPresenter().SendScoreWithTrigger((long)GetDegree(), "player_angle");
                    this.GetPlayableDirector<TimelineName.KickShoe, TimelineEntity.KickShoe>(TimelineName.KickShoe.AngleSet).Play();                  
                })
                .AddTo(this);
        }

        private void RotateArrow()
        {
            // Each frame turns the arrow by speed times deltaTime; at 100 and 0.016 s that is 1.6
            // degrees.
            transform.Rotate(Vector3.forward * _speed * Time.deltaTime * _signOfSpeed);
            // Compares quaternion z components rather than degrees. For a rotation only about z, z
            // equals sin(angle/2), which grows with the angle between -180 and 180 (80 gives about
            // 0.643). The check runs after the turn, so the arrow can pass a bound by one frame's
            // step.
            if (transform.rotation.z > Quaternion.Euler(0, 0, _maxDegree).z)
            {
                _signOfSpeed = -1;
            }
            if (transform.rotation.z < Quaternion.Euler(0, 0, _minDegree).z)
            {
                _signOfSpeed = 1;
            }
        }

        private float GetDegree()
        {
            // DeltaAngle maps eulerAngles.z from 0..360 to -180..180, e.g. 350 becomes -10.
            // Clamping then removes any one-frame overshoot past the bounds.
            var angle = Mathf.DeltaAngle(0f, transform.eulerAngles.z);
            if (angle > _maxDegree)
            {
                return _maxDegree;
            }
            if (angle < _minDegree)
            {
                return _minDegree;
            }
            return angle;
        }
    }
}
