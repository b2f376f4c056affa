/*
 * Builds the result screen from gameTimeResult and the selected burger's TIMER_TIME entries.
 * Perform compares the time with those limits to choose the background and star count, and shows
 * the time as two digits. After the intro voice it scales in and shows the new record banner if
 * this is a best score. Only once that banner is gone does it add the next button. Hide destroys
 * the panel.
 */
using UnityEngine;
using System.Collections;
using ZennoVik;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion06.MakeBurger
{
    public class MakeBurgerResultPanel : Image, ZennoVik.Assemblies.Core.IAssemblySprite
    {
        public MakeArea areaRoot;

        public bool isBestScore;

        private MakeBurgerCount count1;
        private MakeBurgerCount count10;

        public MakeBurgerResultPanel()
        {
        }

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() => {

                if(areaRoot == null)
                {
                    return false;
                }

                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            // 背景を判定&生成
            if (isBestScore || Models.Pavilion06.MakeBurger.instance.gameTimeResult <= Models.Pavilion06.MakeBurger.TIMER_TIME[Models.Pavilion06.MakeBurger.instance.selected][2])
            {
                // The perfect background uses the same test that grants three stars below: a best
                // score, or a time within entry [2].
                Instantiate<MakeBurgerResultBg>().imageName = "bg_result_perfect";
            }
            else
            {
                Instantiate<MakeBurgerResultBg>().imageName = "bg_result_good";
            }
            // リボンを生成
            Instantiate<MakeBurgerResultRibon>();
            // セカンドを生成
            Instantiate<MakeBurgerResultCountSec>();

            // 計測結果のセカンドを生成(1 の位)
            count1 = Instantiate<MakeBurgerCount>();
            count1.position = new Vector2(60, 364);
            // Ones digit: a time of 47 gives 7.
            count1.Change(Models.Pavilion06.MakeBurger.instance.gameTimeResult % 10);

            // 計測結果のセカンドを生成(10 の位)
            count10 = Instantiate<MakeBurgerCount>();
            count10.position = new Vector2(-52, 364);
            // Tens digit: 47 gives 4. Only two digits are shown, so 123 appears as 23.
            count10.Change((Models.Pavilion06.MakeBurger.instance.gameTimeResult / 10) % 10);

            // スターを生成
            if(isBestScore || Models.Pavilion06.MakeBurger.instance.gameTimeResult <= Models.Pavilion06.MakeBurger.TIMER_TIME[Models.Pavilion06.MakeBurger.instance.selected][2])
            {
                // Limits are tested from [2] down to [0] with <=. With entries 60, 45 and 30, a
                // time of 25 gets three stars, 40 gets two, 60 gets one and 70 gets none.
                var starB = Instantiate<MakeBurgerResultStars>();
                // Only the three-star branch passes isBestScore on.
                starB.isBestScore = isBestScore;
                starB.starNum = MakeBurgerResultStars.StarNum.Three;
            }
            else
            if (Models.Pavilion06.MakeBurger.instance.gameTimeResult <= Models.Pavilion06.MakeBurger.TIMER_TIME[Models.Pavilion06.MakeBurger.instance.selected][1])
            {
                var starB = Instantiate<MakeBurgerResultStars>();
                starB.starNum = MakeBurgerResultStars.StarNum.Two;
            }
            else
            if (Models.Pavilion06.MakeBurger.instance.gameTimeResult <= Models.Pavilion06.MakeBurger.TIMER_TIME[Models.Pavilion06.MakeBurger.instance.selected][0])
            {
                var starB = Instantiate<MakeBurgerResultStars>();
                starB.starNum = MakeBurgerResultStars.StarNum.One;
            }
            else
            {
                var starB = Instantiate<MakeBurgerResultStars>();
                starB.starNum = MakeBurgerResultStars.StarNum.Zero;
            }

            // Declared outside the sequence so the later wait can see the banner that an earlier
            // step creates.
            MakeBurgerResultNewRecord resultNewRecord = null;

            sequence.InitOrLoad("Init").
                WaitForFinishPlayVoice().
                ScaleToWithWait(this, Vector3.one, duration: 1f, easeType: ZennoVik.Tweens.EaseType.easeOutBack).
                Add(()=> {

                    // ベストスコアなら、NewRecordを生成
                    if (isBestScore)
                    {
                        // When this is not a best score the reference stays null, so the wait
                        // below passes at once.
                        resultNewRecord = Instantiate<MakeBurgerResultNewRecord>();
                    }
                }).Wait(0.5f).WaitForResult(() => {
                    // Unity's == treats a destroyed object as null, so this waits until the banner
                    // destroys itself.
                    return resultNewRecord == null;
                }).
                Add(()=> {
                    // The button's Prepare cannot finish until both references are set.
                    var buttonNext = Instantiate<MakeBurgerResultButtonNext>();
                    buttonNext.parent = this;
                    buttonNext.areaRoot = areaRoot;
                }).
                Run();

        }

        public void Hide()
        {
            // Called by MakeBurgerResultButtonNext when the player moves on.
            GameObject.Destroy(this.gameObject);
        }

    }
}
