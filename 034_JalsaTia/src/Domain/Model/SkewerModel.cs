/*
 * Holds per-skewer state: a reactive status, current image and drag flags for observers, plus a
 * fry timer driven by Unity's per-frame update. StartFryTimer adds Time.deltaTime to FryTimer each
 * frame through a subscription kept in SubscribedFryTimer, and ClearFryTimer disposes that
 * subscription and zeroes the timer. StopFryTimer and ResumeFryTime pause and continue the timer
 * by keeping the elapsed value in FryTime between the two calls. OnFridAsObservable reports timer
 * values once they reach Fry2To3Time while the status is Fry2.
 */
using System;
using CAFU.Core.Domain.Model;
using JalsaTia.Dalrevel.Application.Enumerate;
using UniRx;
using UnityEngine;
using Time = UnityEngine.Time;

namespace Domain.Model
{
    public class SkewerModel : ISkewerModel
    {
        public ReactiveProperty<SkewerStatus> Status { get; set; } = new ReactiveProperty<SkewerStatus>();
        
        public SkewerType Type { get; set; }
        
        public Sprite RawImage { get; set; }

        public Sprite DoughImage { get; set; }

        public Sprite BreadImage { get; set; }

        public Sprite Fry1Image { get; set; }

        public Sprite Fry2Image { get; set; }

        public Sprite Fry3Image { get; set; }
        
        public float Fry1To2Time { get; set; }

        public float Fry2To3Time { get; set; }
        
        public ReactiveProperty<Sprite> Image { get; set; } = new ReactiveProperty<Sprite>();

        public GameObject Collider { get; set; }

        public Vector2 StartPosition { get; set; }

        public ReactiveProperty<bool> IsDragging { get; set; } = new ReactiveProperty<bool>(false);

        public ReactiveProperty<bool> Draggable { get; set; } = new ReactiveProperty<bool>(true);
        
        public ReactiveProperty<float> FryTimer { get; } = new ReactiveProperty<float>(0f);
        
        public IDisposable SubscribedFryTimer { get; set; } = null;
        
        private float FryTime { get; set; } = 0f;

        public void StartFryTimer()
        {
            // Each frame adds that frame's elapsed seconds, so at 60 frames of about 0.0167 s each
            // the value grows by roughly 1 per second.
            SubscribedFryTimer = Observable
                .EveryUpdate()
                .Subscribe(_ =>
                {
                    FryTimer.Value += Time.deltaTime;
                });
        }

        public void ClearFryTimer()
        {
            // The null check covers a clear that runs before any start.
            SubscribedFryTimer?.Dispose();
            FryTimer.Value = 0f;
        }

        public void StopFryTimer()
        {
            // Saves the value before ClearFryTimer zeroes it; ResumeFryTime reads it back, so Stop
            // has to come first or the resume starts from 0 or an older value.
            FryTime = FryTimer.Value;
            ClearFryTimer();
        }

        public void ResumeFryTime()
        {
            FryTimer.Value = FryTime;
            StartFryTimer();
        }

        public IObservable<float> OnFridAsObservable()
        {
            // Emits on every tick at or past the threshold, not once: with Fry2To3Time 5, values
            // 5.01, 5.03 and so on all pass while the status is Fry2, and a status change alone
            // emits nothing until the next tick.
            return FryTimer
                .Where(x => Status.Value == SkewerStatus.Fry2)
                .Where(x => x >= Fry2To3Time);
        }
    }
}
