using System;
using CAFU.Core.Domain.UseCase;
using UniRx;
using UnityEngine;

namespace CAFU.Rotator.Domain.UseCase
{
    public interface IRotatorUseCase : IUseCase
    {
        /// <summary>Each frame, the angular speed (rad/s, counter-clockwise positive) of the held pointer around the screen's centre.</summary>
        IObservable<float> RotationSpeedAsObservable { get; }

        /// <summary>Whole turns made so far in the counted direction (turns back take off).</summary>
        int TotalRotationCount { get; }
    }

    public class RotatorUseCase : IRotatorUseCase
    {
        private readonly Subject<float> speed = new Subject<float>();

        private bool clockwise;

        private float totalAngle;

        private float? lastAngle;

        public IObservable<float> RotationSpeedAsObservable => speed;

        public int TotalRotationCount => Mathf.Max(0, Mathf.FloorToInt(totalAngle / (2f * Mathf.PI)));

        private void Update()
        {
            float? angle = null;
            if (Input.GetMouseButton(0))
            {
                var d = Input.mousePosition - new Vector3(Screen.width / 2f, Screen.height / 2f);
                angle = Mathf.Atan2(d.y, d.x);
            }

            var delta = angle.HasValue && lastAngle.HasValue ? Mathf.DeltaAngle(lastAngle.Value * Mathf.Rad2Deg, angle.Value * Mathf.Rad2Deg) * Mathf.Deg2Rad : 0f;
            lastAngle = angle;
            totalAngle += clockwise ? -delta : delta;
            speed.OnNext(Time.deltaTime > 0f ? delta / Time.deltaTime : 0f);
        }

        public class Factory : DefaultUseCaseFactory<RotatorUseCase>
        {
            /// <summary>A rotator reading the pointer every frame; clockwise turns are counted when clockwise is true.</summary>
            public RotatorUseCase Create(bool clockwise)
            {
                var useCase = Create();
                useCase.clockwise = clockwise;
                Observable.EveryUpdate().Subscribe(_ => useCase.Update());
                return useCase;
            }
        }
    }
}
