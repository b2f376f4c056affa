/*
 * Moves this UI element linearly from its starting anchored position to a fixed target over 7.5 s,
 * then destroys it.
 */
using System;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.PribeTia.Presentation.View.UdonResult
{
    public class UdonMover : UIBehaviour, CAFU.Core.Presentation.View.IView
    {
        [SerializeField]
        private bool isLeftToRight;
        private readonly Vector2 TO_POS = new Vector2(-3700.0f, 0.0f);
        private readonly float MOVER_TIME = 7.5f;

        private bool IsLeftToRight
        {
            get { return this.isLeftToRight; }
        }

        private IDisposable MoveTweenStream { get; set; }
        
        protected override void Start()
        {
            var rect = GetComponent<RectTransform>();
            var fromPos = rect.anchoredPosition;
            // Left-to-right negates the target, so it becomes (3700, 0) instead of (-3700, 0).
            var toPos = IsLeftToRight ? TO_POS*-1.0f : TO_POS;
            this.MoveTweenStream = UniRx.ObservableTween.Tween(() => 0f, () => 1f, () => MOVER_TIME, UniRx.ObservableTween.EaseType.Linear, UniRx.ObservableTween.LoopType.None, () =>
                {
                    // Runs on completion: the tween is disposed and the object is destroyed after
                    // one frame's delta time. Halfway through the tween, v is 0.5 and the element
                    // sits midway between the two positions.
                    this.MoveTweenStream?.Dispose();
                    Destroy(this.gameObject, Time.deltaTime);
                })
                .Subscribe(v => rect.anchoredPosition = Vector2.Lerp(fromPos, toPos, v))
                .AddTo(gameObject);
        }
    }
}
