/*
 * Moves this rect through a middle, top, bottom sequence for each cut trigger, one step per frame.
 * EnqueueData adds the three positions to a queue, and an Update stream removes one entry per
 * frame while the queue is non-empty. Whenever the bottom position is reached, it calls the
 * presenter's CutDown.
 */
using CAFU.Core.Presentation.View;
using UnityEngine;
using UniRx;
using System.Collections.Generic;
using UniRx.Triggers;

namespace JalsaTia.PribeTia.Presentation.View.CutNegi
{
    public class Cutting : MonoBehaviour, IView
    {
        RectTransform rect;
        Queue<Vector2> queue = new Queue<Vector2>();
        int max_queue = 15;

        readonly Vector2 TOP_ANCHOR = new Vector2(-35f, 355f);
        readonly Vector2 MIDDLE_ANCHOR = new Vector2(-35f, 210f);
        readonly Vector2 UNDER_ANCHOR = new Vector2(-35, 65f);

        RectTransform Rect { get => rect; }

        void Start()
        {
            rect = GetComponent<RectTransform>();
            Rect.anchoredPosition = UNDER_ANCHOR;

            this.GetPresenter().OnCutTriggerAsObservable()
                .Subscribe(_ => EnqueueData())
                .AddTo(this);

            this.UpdateAsObservable()
                .Where(_ => queue.Count > 0)
                .Subscribe(_ => CutProcess())
                .AddTo(this);
        }

        /// <summary>
        /// データのエンキュー
        /// </summary>
        void EnqueueData()
        {
            // A trigger is accepted only while the queue holds 15 or fewer entries, so the queue
            // never grows past 18.
            if (queue.Count > max_queue) return;

            queue.Enqueue(MIDDLE_ANCHOR);
            queue.Enqueue(TOP_ANCHOR);
            queue.Enqueue(UNDER_ANCHOR);
        }

        void CutProcess()
        {
            Vector2 anchorPos = queue.Dequeue();

            Rect.anchoredPosition = anchorPos;

            // 下に移動したら直前のてんめつしょりを挟む
            if (anchorPos == UNDER_ANCHOR) this.GetPresenter().CutDown();
        }
    }
}
