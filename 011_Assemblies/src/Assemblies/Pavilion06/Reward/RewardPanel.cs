/*
 * Lays out one reward page as a container-sized rectangle, placed one container width to the right
 * for each page number. It holds a background and four RewardPresentBox children. Perform creates
 * the boxes with slots 0 to 3 and keeps them in boxList so that HideBoxes and ShowBoxes can reach
 * every one. Prepare is not ready until pageIndex is set.
 */
namespace Assemblies.Pavilion06.Reward
{
    using ZennoVik.Assemblies.Core;
    using System.Collections;
    using System.Collections.Generic;

    public class RewardPanel : Rect
    {
        // AssemblySprite

        // AssemblyRenderer

        // UnityUI

        // Common

        // Settings
        public int pageIndex = -1;

        // Reference Own
        List<RewardPresentBox> boxList = new List<RewardPresentBox>();


        public RewardPanel() : base()
        { }


        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(() => {
                if (pageIndex == -1)
                {
                    return false;
                }

                size = Container.instance.size;
                // Page 2 starts two container widths to the right of page 0. RewardParent slides
                // the whole row to bring one page into view.
                position += new UnityEngine.Vector2(Container.instance.size.x * pageIndex , 0);

                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            // 背景
            Instantiate<RewardBackground>().pageIndex = pageIndex;

            // 箱
            for (int i = 0; i < 4; i++)
            {
                RewardPresentBox box;
                box = Instantiate<RewardPresentBox>();
                box.parent = this;
                box.pageIndex = pageIndex;
                box.itemIndex = i;
                boxList.Add(box);
            }
        }

        public void HideBoxes(RewardPresentBox exclusionBox = null)
        {
            foreach (RewardPresentBox r in boxList)
            {
                // A null exclusion hides every box; otherwise the given box stays visible while
                // the rest are hidden.
                if (exclusionBox == null || r != exclusionBox)
                {
                    r.Hide();
                }
            }
        }

        public void ShowBoxes()
        {
            foreach (RewardPresentBox r in boxList)
            {
                r.Show();
            }
        }
    }
}
