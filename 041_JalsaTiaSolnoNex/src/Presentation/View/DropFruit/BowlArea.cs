/*
 * Slides the whole row of bowls left in a repeating linear tween that starts on the presenter's
 * start-move event and is disposed once all correct fruit has been dropped. Distance and duration
 * both shrink by one bowl width per finished person, so the speed stays the same.
 */
using System;
using System.Collections.Generic;
using CAFU.Core.Presentation.View;
using UnityEngine;
using UniRx;
using JalsaTia.SolnoNex.Presentation.Presenter;

namespace JalsaTia.SolnoNex.Presentation.View.DropFruit
{
    public class BowlArea : MonoBehaviour, IView
    {
        // Bowl 全体が移動する時間（元時間）.
        private const float BASE_MOVE_DURATION = 12.5f;
        
        // Bowl 全体が移動する距離（元距離）.
        private const float BASE_MOVE_DISTANCE = 5430f;

        // 残りの人数毎の Bowl 全体の移動距離.
        private static readonly Dictionary<int, float> MOVE_DISTANCE_MAP = new Dictionary<int, float>
        {
            {3, -BASE_MOVE_DISTANCE + Bowl.SIZE.x * 0},
            {2, -BASE_MOVE_DISTANCE + Bowl.SIZE.x * 1},
            {1, -BASE_MOVE_DISTANCE + Bowl.SIZE.x * 2},
        };

        // Bowl 全体の移動の DOTween.
        private IDisposable MoveTweenStream { get; set; }

        private void Start()
        {
            this.GetPresenter()
                .OnDropAllCorrectFruitAsObservable()
                .Subscribe(_ =>
                {
                    // The null check covers the case where the move never started.
                    this.MoveTweenStream?.Dispose();
                });

            this.GetPresenter()
                .OnStartMoveAsObservable()
                .Subscribe(_ => this.MoveStart());
        }

        private void MoveStart()
        {
            // Duration is the distance as a share of 5430 times 12.5 s, e.g. 4730 / 5430 * 12.5 ≈
            // 10.9 s for two persons, keeping about 434 units per second; end, duration and the
            // RestartMove callback are passed as functions that read the remaining count.
            this.MoveTweenStream = ObservableTween.Tween(() => 0f, () => MOVE_DISTANCE_MAP[this.GetPresenter().GetRemainingPersonCount()], () => Mathf.Abs(MOVE_DISTANCE_MAP[this.GetPresenter().GetRemainingPersonCount()] / BASE_MOVE_DISTANCE * BASE_MOVE_DURATION), ObservableTween.EaseType.Linear, ObservableTween.LoopType.Repeat, () => this.GetPresenter().RestartMove())
                .Subscribe(x =>
                {
                    this.GetComponent<RectTransform>().anchoredPosition = new Vector2(x, 0);
                });
        }
    }
}
