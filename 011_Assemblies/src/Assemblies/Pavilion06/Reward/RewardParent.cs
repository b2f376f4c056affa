/*
 * Holds the reward pages as one strip and tracks in index which of the five pages is on screen.
 * Perform creates the pages, then shifts the strip one container width to the left for each full
 * 20 stamps passed. MoveLeft and MoveRight slide the strip one page at a time through the "Move"
 * sequence, and they refuse to act while Container.nowMoving is set. CheckMovable then hides the
 * arrow button at page 0 or page 4.
 */
namespace Assemblies.Pavilion06.Reward
{
    using ZennoVik.Assemblies.Core;
    using ZennoVik.Tweens;
    using ZennoVik.Utilities;
    using System.Collections;

    public class RewardParent : Rect
    {
        // AssemblySprite

        // AssemblyRenderer

        // UnityUI

        // Common

        // Reference Own

        int index = 0;


        public RewardParent() : base()
        { }


        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(() => {
                size = Container.instance.size * 20;
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            bool created = false;
            for (int i = 0; i < 5; i++)
            {
                // Normally pages 0 to 4 are all created. During the get animation, only the first
                // page whose last number (i + 1) * 20 reaches the stamp count is made. With 33
                // stamps, only page 1 exists.
                if (Models.Pavilion06.Reward.instance.isPlayGetAnimation == false
                    || ((i + 1) * 4 * 5 >= DAO.Prefs.GameDataPavilion06.GetStampNum() && created == false))
                {
                    created = true;
                    Instantiate<RewardPanel>().pageIndex = i;
                }
            }

            // A count of 33 passes 20 but not 40, so the strip moves one width left and index
            // becomes 1, matching the page created above. A count of exactly 20 leaves index at 0.
            for (int i = 20; i <= 20 * 20; i += 20)
            {
                if (DAO.Prefs.GameDataPavilion06.GetStampNum() > i)
                {
                    position -= new UnityEngine.Vector2(Container.instance.size.x, 0);
                    index++;
                }
                else
                {
                    break;
                }
            }

            // During the get animation, the move buttons are left untouched.
            if (Models.Pavilion06.Reward.instance.isPlayGetAnimation == false)
            {
                CheckMovable();
            }
        }


        public void CheckMovable()
        {
            // Both buttons are shown first, then any button pointing past an end is hidden.
            Container.instance.ShowMoveButtons();

            if (index == 0)
            {
                Container.instance.HideMoveButtonLeft();
            }

            if (index == 4)
            {
                Container.instance.HideMoveButtonRight();
            }
        }

        public void MoveLeft()
        {
            if (index == 0 || Container.instance.nowMoving == true)
            {
                return;
            }

            // Index changes before the slide starts, so the CheckMovable call at the end already
            // sees the target page.
            index--;

            // Any leftover Move sequence is stopped and removed before the new slide is built.
            if (sequence.Exists("Move"))
            {
                sequence.Load("Move").StopImmediately();
                sequence.Remove("Move");
            }

            // ここからシーケンス
            Container.instance.nowMoving = true;
            sequence.InitOrLoad("Move", false).
            PlaySE("Pavilion06/Reward/SE_move").
            MoveByXWithWait(this, Container.instance.size.x, 0.5f, EaseType.easeOutSine).
            Add(() => {
                Container.instance.nowMoving = false;
            }).
            Run();

            CheckMovable();
        }

        public void MoveRight()
        {
            if (index == 4 || Container.instance.nowMoving == true)
            {
                return;
            }

            index++;
            if (sequence.Exists("Move"))
            {
                sequence.Load("Move").StopImmediately();
                sequence.Remove("Move");
            }

            // ここからシーケンス
            Container.instance.nowMoving = true;
            sequence.InitOrLoad("Move", false).
            PlaySE("Pavilion06/Reward/SE_move").
            MoveByXWithWait(this, 0 - Container.instance.size.x, 0.5f, EaseType.easeOutSine).
            Add(() => {
                Container.instance.nowMoving = false;
            }).
            Run();
         
            CheckMovable();
        }
    }
}
