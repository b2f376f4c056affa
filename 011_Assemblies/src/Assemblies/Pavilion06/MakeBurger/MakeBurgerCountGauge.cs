/*
 * Counts elapsed seconds for a round. StartTimer starts the mask's progress and a chain of
 * one-second sequences; each step increments the time, tells the three stars and shows the value
 * on two digit images. StopTimer halts the chain and publishes the count as the model's
 * gameTimeResult, which MakeArea compares with the best time.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using Library;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion06.MakeBurger
{
    public class MakeBurgerCountGauge : Image, IAssemblySprite
    {



        MakeBurgerCountGaugeMask mask;
        MakeBurgerCountGaugeStar star1;
        MakeBurgerCountGaugeStar star2;
        MakeBurgerCountGaugeStar star3;
        MakeBurgerCount count1;
        MakeBurgerCount count10;


        private int currentTime = 0;
        private bool isStoped = false;

        public MakeBurgerCountGauge() : base()
        {

        }

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {

                return true;
            });
        }


        public override IEnumerator Perform()
        {

            yield return StartCoroutine(base.Perform());
            mask = this.Instantiate<MakeBurgerCountGaugeMask>();
            star3 = this.Instantiate<MakeBurgerCountGaugeStar>();
            star3.index = 3;
            star2 = this.Instantiate<MakeBurgerCountGaugeStar>();
            star2.index = 2;
            star1 = this.Instantiate<MakeBurgerCountGaugeStar>();
            star1.index = 1;

            count1 = this.Instantiate<MakeBurgerCount>();
            count1.position = new Vector2(24, 40);
            count1.scale *= 0.65f;
            count10 = this.Instantiate<MakeBurgerCount>();
            count10.position = new Vector2(-52, 40);
            count10.scale *= 0.65f;


            var sec = this.Instantiate<MakeBurgerCountSec>();
        }


        public void StartTimer()
        {
            mask.ProgressStart();
            DoTimer();
        }

        void DoTimer()
        {
            // Each tick uses a sequence named after the current time, such as Timer0 and then
            // Timer1, and schedules the next tick from inside its own step. A tick that fires
            // after StopTimer changes nothing.
            sequence.InitOrLoad("Timer" + currentTime).Wait(1).Add(() =>
            {
                if (!isStoped)
                {
                    currentTime++;
                    star1.CheckTime(currentTime);
                    star2.CheckTime(currentTime);
                    star3.CheckTime(currentTime);

                    // Below 100 the value is split into digits, so 47 shows a 4 and a 7.
                    if (currentTime < 100)
                    {
                        count1.Change(currentTime % 10);
                        count10.Change((currentTime / 10) % 10);

                        DoTimer();
                    }
                    else
                    {
                        // At 100 the value is clamped back to 99, the display freezes at 99, and
                        // no further tick is scheduled.
                        currentTime = 99;
                        count1.Change(9);
                        count10.Change(9);
                    }
                }
            }).Run();
        }

        public void StopTimer()
        {
            mask.Stop();
            isStoped = true;
            // The published value is the whole seconds counted so far, at most 99.
            Models.Pavilion06.MakeBurger.instance.gameTimeResult = currentTime;
        }

    }
}
