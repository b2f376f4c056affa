/*
 * Shows a progress bar, three stars and a two-digit seconds counter, and counts elapsed seconds
 * until stopped or until the count reaches 99. Perform creates every child, so StartTimer and Stop
 * only work after Perform has run. Each DoTimer call schedules one tick one second ahead. The tick
 * increments currentTime, lets each star check the new value, redraws both digits and schedules
 * the next tick. Stop sets a flag that the pending tick reads, and writes the count into the
 * shared Operation model.
 */
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion05.Operation
{
    public class TimerPanel : Rect
    {
        private TimerBar bar;
        private TimerStar timerStar1;
        private TimerStar timerStar2;
        private TimerStar timerStar3;
        private TimerNum timerNum1;
        private TimerNum timerNum10;
        private int currentTime;
        /// <summary>
        /// Only the pending tick reads this flag, so after Stop at most one scheduled tick still
        /// fires, and it changes nothing.
        /// </summary>
        private bool isStoped = false;

        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(OnPrepareTimerPanel);
        }
        private bool OnPrepareTimerPanel()
        {
            return true;
        }

        public override System.Collections.IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
            bar = Instantiate<TimerBar>();

            timerStar1 = Instantiate<TimerStar>();
            timerStar1.index = 1;
            timerStar2 = Instantiate<TimerStar>();
            timerStar2.index = 2;
            timerStar3 = Instantiate<TimerStar>();
            timerStar3.index = 3;

            timerNum1 = Instantiate<TimerNum>();
            // Both digits are offset from the same default position: ones by +150 and tens by +50,
            // so the tens digit sits 100 units to the left of the ones digit.
            timerNum1.position += new UnityEngine.Vector2(150f, 0f);
            timerNum10 = Instantiate<TimerNum>();
            timerNum10.position += new UnityEngine.Vector2(50, 0f);
            Instantiate<TimerNumSec>();
        }
        public void StartTimer()
        {
            bar.ProgessStart();
            DoTimer();
        }
        public void Stop()
        {
            isStoped = true;
            bar.Stop();

            // The stored result is the number of whole ticks completed before Stop, at most 99.
            Models.Pavilion05.Operation.instance.gameTimeResult = currentTime;
        }
        private void DoTimer()
        {
            // The key includes the current count, so each tick runs under a different name
            // ("Timer0", "Timer1", ...).
            sequence.InitOrLoad("Timer" + currentTime, false, -1)
                .Wait(1f)
                .Add(
                    () =>
                    {
                        if (!isStoped)
                        {
                            currentTime++;
                            timerStar1.CheckTime(currentTime);
                            timerStar2.CheckTime(currentTime);
                            timerStar3.CheckTime(currentTime);

                            if (currentTime < 100)
                            {
                                // For example, 47 shows 7 in the ones digit and 4 in the tens
                                // digit.
                                timerNum1.Change(currentTime % 10);
                                timerNum10.Change((currentTime / 10) % 10);
                                DoTimer();
                            }
                            else
                            {
                                // At the 100th tick the count is pinned to 99 and no further tick
                                // is scheduled, so the display stays at 99.
                                currentTime = 99;
                                timerNum1.Change(9);
                                timerNum10.Change(9);
                            }
                        }
                    }
                )
                .Run();
        }
    }
}
