/*
 * Slides one order panel left through its stations as the order's state advances. SetUp stores the
 * order index and subscribes to five transitions from the presenter, each keyed by the index and
 * two OrderState values. When a transition fires, SubscribeProcess runs a begin action, tweens the
 * panel from where it is to that station, then reports the next state and runs an end action.
 * SetUp must run before any transition can move the panel.
 */
using CAFU.Core.Presentation.View;
using System;
using System.Linq;
using UniRx;
using UnityEngine;
using JalsaTia.PribeTia.Application.Enumerate;

namespace JalsaTia.PribeTia.Presentation.View.Udon
{
    public class OrderMove : MonoBehaviour, IView
    {
        private int index = default;
        private RectTransform rect = default;
        private readonly Vector2 UDON_ORDER_POS = new Vector2(-1150, 0);
        private readonly Vector2 DISEHES_POS = new Vector2(-1500, 0);
        private readonly Vector2 TEMPURA_ORDER_POS = new Vector2(-2050, 0);
        private readonly Vector2 RICEBALL_ORDER_POS = new Vector2(-2590, 0);
        private readonly Vector2 LAST_POS = new Vector2(-3400, 0);
        /// <summary>
        /// Legs that enter or leave the screen take 1.4 s; moves between stations take 0.7 s.
        /// </summary>
        private readonly float OUT_SCREEN_TIME = 1.4f;
        private readonly float IN_SCREEN_TIME = 0.7f;
        /// <summary>
        /// Shared empty callback for legs that need no begin or end step.
        /// </summary>
        private readonly Action NO_ACTION = () => {};

        private int Index => index;
        private RectTransform Rect => rect;

        private IDisposable MoveTweenStream { get; set; }

        public void SetUp(int _index)
        {
            index = _index;
            rect = GetComponent<RectTransform>();

            // This transition has no Take(1), so it can fire again. Each time it first sets the
            // order to Start, then moves to UDON_ORDER_POS and reports UdonOrderStart.
            this.GetPresenter().OnOrderMoveAsObservable(index, OrderState.DishesStart, OrderState.Wait)
                .Subscribe(_ => 
                {
                    Action action = () => 
                    {
                        this.GetPresenter().UpdateOrder(Index, OrderState.Start);
                    };
                    SubscribeProcess(UDON_ORDER_POS, OUT_SCREEN_TIME, OrderState.UdonOrderStart, action, NO_ACTION);
                })
                .AddTo(this);

            // The remaining transitions fire once each, and every completed leg reports the state
            // named in its call.
            this.GetPresenter().OnOrderMoveAsObservable(index, OrderState.TempuraOrderStart, OrderState.UdonOrderEnd)
                .Take(1)
                .Subscribe(_ => 
                {
                    SubscribeProcess(DISEHES_POS, IN_SCREEN_TIME, OrderState.DishesStart, NO_ACTION, NO_ACTION);
                })
                .AddTo(this);

            this.GetPresenter().OnOrderMoveAsObservable(index, OrderState.RiceBallOrderStart, OrderState.DishesEnd)
                .Take(1)
                .Subscribe(_ => 
                {
                    SubscribeProcess(TEMPURA_ORDER_POS, IN_SCREEN_TIME, OrderState.TempuraOrderStart, NO_ACTION, NO_ACTION);
                })
                .AddTo(this);

            this.GetPresenter().OnOrderMoveAsObservable(index, OrderState.End, OrderState.TempuraOrderEnd)
                .Take(1)
                .Subscribe(_ => 
                {
                    SubscribeProcess(RICEBALL_ORDER_POS, IN_SCREEN_TIME, OrderState.RiceBallOrderStart, NO_ACTION, NO_ACTION);
                })
                .AddTo(this);

            this.GetPresenter().OnOrderMoveAsObservable(index, OrderState.End,  OrderState.RiceBallOrderEnd)
                .Take(1)
                .Subscribe(_ => 
                {
                    // The final leg disposes the tween subscription after reporting End.
                    Action action = () => {MoveTweenStream?.Dispose();};
                    SubscribeProcess(LAST_POS, OUT_SCREEN_TIME, OrderState.End, NO_ACTION, action);
                })
                .AddTo(this);
        }

        private void SubscribeProcess(Vector2 toPos, float time, OrderState nextState, Action begin, Action end)
        {
            // Order matters: begin runs before the tween, the next state is reported when it ends,
            // and end runs last.
            begin();
            Mover(toPos, time, () => 
            {
                this.GetPresenter().UpdateOrder(Index, nextState);
                end();
            });
        }

        private void Mover(Vector2 toPos, float time, Action action)
        {
            // The start position is captured at call time, so the tween begins from wherever the
            // panel actually is.
            Vector2 fromPos = Rect.anchoredPosition;
            MoveTweenStream = ObservableTween.Tween( () =>  fromPos, () => toPos, () => time, ObservableTween.EaseType.EaseInOutQuad, ObservableTween.LoopType.None, () => action())
                .Subscribe((Vector2 v) => Rect.anchoredPosition = v);
        }
    }
}
