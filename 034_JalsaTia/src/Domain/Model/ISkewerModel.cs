/*
 * Mutable state for one skewer: its SkewerType, a sprite for each stage from raw through three fry
 * levels, the stage-change times, a collider object and a drag start position. Status, current
 * image, the drag flags and the fry timer are reactive, so views can observe them. Four methods
 * start, clear, stop and resume the timer.
 */
using CAFU.Core.Domain.Model;
using UnityEngine;
using JalsaTia.Dalrevel.Application;
using System;
using JalsaTia.Dalrevel.Application.Enumerate;
using UniRx;

namespace Domain.Model
{
    public interface ISkewerModel : IModel
    {
        ReactiveProperty<SkewerStatus> Status { get; set; }
        SkewerType Type { get; set; }
        ReactiveProperty<Sprite> Image { get; set; }
        Sprite RawImage { get; set; }
        Sprite DoughImage { get; set; }
        Sprite BreadImage { get; set; }
        Sprite Fry1Image { get; set; }
        Sprite Fry2Image { get; set; }
        Sprite Fry3Image { get; set; }
        float Fry1To2Time { get; set; }
        float Fry2To3Time { get; set; }
        GameObject Collider { get; set; }
        ReactiveProperty<bool> IsDragging { get; set; }
        ReactiveProperty<bool> Draggable { get; set; }
        Vector2 StartPosition { get; set; }
        ReactiveProperty<float> FryTimer { get; }
        IDisposable SubscribedFryTimer { get; set; }

        void StartFryTimer();
        void ClearFryTimer();
        void StopFryTimer();
        void ResumeFryTime();

        IObservable<float> OnFridAsObservable();

    }
}
