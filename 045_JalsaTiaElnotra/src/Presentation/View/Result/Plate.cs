/*
 * Drops one plate into its place in a tower. Start puts it 1000 units above its slot, waits 0.1
 * seconds per index, then tweens it down over 0.75 seconds. When the plate flagged IsLastPlate
 * lands, it ends the drumroll, starts the score reveal and, on a new high score, plays
 * UpdateScore. PlateTower sets Index and IsLastPlate right after Instantiate, before Start runs,
 * so Start sees them.
 */
using CAFU.Core.Presentation.View;
using UnityEngine;
using UniRx;
using System;
using UniRx.Triggers;
using JalsaTia.Elnotra.Data.Entity;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Elnotra.Domain.Model;
using JalsaTia.Elnotra.Domain.Enumerates;

namespace JalsaTia.Elnotra.Presentation.View.Result
{
    public class Plate : MonoBehaviour, IView
    {
        private const float POSITION_Y_TARGET_OFFSET = 15;
        private const float POSITION_Y_THRESHOLD = 30;
        private float TargetPositionY
        {
            get;
            set;
        }

        private const float TWEEN_DURATION = 0.75f;

        private float OffsetPositionY
        {
            get;
            set;
        }

        public int Index
        {
            private get;
            set;
        }

        public bool IsLastPlate
        {
            private get;
            set;
        }

        private void Start()
        {
            // Slot height is 15 + 30 × Index, so the plate at index 3 rests at y = 105 and starts
            // falling from y = 1105.
            this.TargetPositionY = POSITION_Y_TARGET_OFFSET + POSITION_Y_THRESHOLD * Index;
            this.OffsetPositionY = TargetPositionY + 1000;

            this.transform.localPosition = new Vector3(0, OffsetPositionY, 0);

            // Staggering by index makes plates land bottom to top; AddTo(this) disposes the wait
            // if the plate is destroyed first.
            Observable.Delay(Observable.ReturnUnit(), TimeSpan.FromSeconds(0.1f * Index))
                .Subscribe(_ =>
                {
                    Show();
                })
                .AddTo(this);
        }

        private void Show()
        {
            ObservableTween.Tween(OffsetPositionY, TargetPositionY, TWEEN_DURATION)
                .Subscribe(positionY =>
                {
                    // Only y changes; x and z stay at 0 in the tower's local space.
                    this.transform.localPosition = new Vector3(0, positionY, 0);
                },
                () =>
                {
                    // Only the plate matching the score ends the drumroll and reveals the score;
                    // with a score of 0 there is none, and PlateTowers ends it.
                    if (IsLastPlate)
                    {
                        // ドラムロールストップ
                        this.GetPresenter().GetPlayableDirector(TimelineName.Result.StartDrumroll).Stop();
                        // スコア表示
                        this.GetPresenter().GetPlayableDirector(TimelineName.Result.FinishDrumroll).Play();

                        if (this.GetPresenter().UpdatedScore())
                        {
                            // ハイスコア更新
                            this.GetPresenter().GetPlayableDirector(TimelineName.Result.UpdateScore).Play();
                        }
                    }
                })
                .AddTo(this);
        }
    }
}
