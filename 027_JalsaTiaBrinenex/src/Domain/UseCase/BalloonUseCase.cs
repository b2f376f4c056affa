/*
 * Runs a grid of nine speech balloons whose visibility follows game time. The factory builds one
 * model per fixed screen position and announces each one through InitializeBalloonSubject. Any
 * later change to a model's State is forwarded to OpenBalloonSubject or CloseBalloonSubject.
 * Callers drive the grid by calling ActionBalloon with the current timer, which
 * RequestIntervalAsObservable can pace. Clear sends every balloon back to hidden.
 */
using System;
using System.Collections.Generic;
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.UseCase;
using JalsaTia.Brinenex.Domain.Enumerates;
using JalsaTia.Brinenex.Domain.Model;
using UniRx;
using UnityEngine;

namespace JalsaTia.Brinenex.Domain.UseCase
{
    public class BalloonUseCase : ISingletonUseCase
    {
        /// <summary>
        /// A replay subject, so subscribers that attach after construction still receive all nine
        /// models.
        /// </summary>
        public ReplaySubject<IBalloonModel> InitializeBalloonSubject;
        public Subject<IBalloonModel> OpenBalloonSubject;
        public Subject<IBalloonModel> CloseBalloonSubject;

        private List<IBalloonModel> BalloonModelList;

        /// <summary>
        /// Zeroing LastClosedAt makes the next open wait count from time 0, so a balloon can reopen
        /// once the timer exceeds its drawn interval.
        /// </summary>
        public void Clear()
        {
            BalloonModelList.ForEach(x =>
            {
                x.LastClosedAt = 0;
                x.State.Value = BalloonState.Invisible;
            });
        }

        private void InitializeBalloonModelList()
        {
            int index = 0;

            foreach (var position in POSITION_LIST)
            {
                var balloonModel = new DefaultModelFactory<BalloonModel>().Create();
                // The pre-increment gives Ids 1 to 9 in list order, row by row from the top.
                balloonModel.Id = ++index;
                balloonModel.Position = position;

                // These filters turn every state change into the matching open or close event,
                // whether it comes from this class or from elsewhere.
                balloonModel.State
                    .Where(x => x == BalloonState.Invisible)
                    .Subscribe(_ => { CloseBalloonSubject.OnNext(balloonModel); });
                balloonModel.State
                    .Where(x => x == BalloonState.Visible)
                    .Subscribe(_ => { OpenBalloonSubject.OnNext(balloonModel); });

                BalloonModelList.Add(balloonModel);

                InitializeBalloonSubject.OnNext(balloonModel);
            }
        }

        /// <summary>
        /// Tries to close first, then to open. A visible balloon closes only after it has been open
        /// more than 3 s. A hidden one opens with the given word only after a random wait since its
        /// last close. OpenInterval is at least 1, so a balloon closed in this call can't reopen in
        /// the same call: at timer 30 the gap is 0, which is not above 1.
        /// </summary>
        public void ActionBalloon(IBalloonModel balloonModel, IWordModel wordModel, float timerValue)
        {
            if (balloonModel.State.Value != BalloonState.Invisible)
            {
                CloseBalloon(balloonModel, timerValue);
            }

            if (balloonModel.State.Value == BalloonState.Invisible)
            {
                OpenBalloon(balloonModel, wordModel, timerValue);
            }
        }

        private void CloseBalloon(IBalloonModel balloonModel, float timerValue)
        {
            if (timerValue - balloonModel.LastOpenedAt > CloseInterval(timerValue))
            {
                balloonModel.LastClosedAt = timerValue;
                balloonModel.State.Value = BalloonState.Invisible;
            }
        }

        private void OpenBalloon(IBalloonModel balloonModel, IWordModel wordModel, float timerValue)
        {
            if (timerValue - balloonModel.LastClosedAt > OpenInterval(timerValue))
            {
                balloonModel.WordModel = wordModel;
                balloonModel.LastOpenedAt = timerValue;
                balloonModel.State.Value = BalloonState.Visible;
            }
        }

        /// <summary>
        /// The upper bound shrinks as time passes: timer 10 gives 1–20 s, timer 30 gives 1–8 s and
        /// timer 50 gives 1–3 s. A timer of exactly 20 or 40, or of 60 and above, falls back to
        /// 1–20 s.
        /// </summary>
        private float OpenInterval(float timerValue)
        {
            var min = 1f;
            var max = 20f;
            if (timerValue > 20 && timerValue < 40)
            {
                max = 8f;
            }
            if (timerValue > 40 && timerValue < 60)
            {
                max = 3f;
            }

            return UnityEngine.Random.Range(min, max);
        }

        /// <summary>
        /// A fixed minimum display time of 3 s, whatever the timer.
        /// </summary>
        private float CloseInterval(float timerValue)
        {
            return 3f;
        }

        /// <summary>
        /// The period is drawn once per call, so each returned sequence ticks at a steady random
        /// rate between 0.3 and 1.2 s.
        /// </summary>
        public IObservable<long> RequestIntervalAsObservable()
        {
            return Observable.Interval(TimeSpan.FromSeconds(UnityEngine.Random.Range(0.3f, 1.2f)));
        }

        /// <summary>
        /// Three columns (x = -350, 200, 750) by three rows (y = 420, 50, -320); their order sets
        /// the Ids.
        /// </summary>
        private static readonly List<Vector3> POSITION_LIST = new List<Vector3>()
        {
            new Vector3(-350, 420, 0),
            new Vector3(200, 420, 0),
            new Vector3(750, 420, 0),

            new Vector3(-350, 050, 0),
            new Vector3(200, 050, 0),
            new Vector3(750, 050, 0),

            new Vector3(-350, -320, 0),
            new Vector3(200, -320, 0),
            new Vector3(750, -320, 0),
        };

        public class Factory : DefaultUseCaseFactory<BalloonUseCase>
        {
            protected override void Initialize(BalloonUseCase instance)
            {
                base.Initialize(instance);

                // The subjects and the list must exist before InitializeBalloonModelList runs,
                // because it subscribes, adds to the list and emits on InitializeBalloonSubject.
                instance.InitializeBalloonSubject = new ReplaySubject<IBalloonModel>();
                instance.OpenBalloonSubject = new Subject<IBalloonModel>();
                instance.CloseBalloonSubject = new Subject<IBalloonModel>();
                instance.BalloonModelList = new List<IBalloonModel>();
                instance.InitializeBalloonModelList();
            }
        }
    }

}
