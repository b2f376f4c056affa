/*
 * Shows the number for one stamp slot, as one or two digit images, and adds a Stamp over it once
 * the saved stamp count reaches that number. The number comes from the page, the box and the slot,
 * and Prepare chooses the digit image. For numbers 10 to 99, Perform spawns a second RewardNumber
 * for the tens digit and shifts itself right. Hide and Show apply one alpha to the number, its
 * tens child and its stamp together.
 */
namespace Assemblies.Pavilion06.Reward
{
    using ZennoVik;
    using ZennoVik.Assemblies.Core;
    using System.Collections;

    public class RewardNumber : Image,
        IAssemblySprite
    {
        // AssemblySprite

        // AssemblyRenderer

        // UnityUI

        // Common

        // Reference
        public RewardPresentBox parent;

        // Settings Own
        public int pageIndex = -1;
        public int itemIndex = -1;
        public int index = -1;

        // Variables
        public bool isSecondDigit;

        // Reference Own
        int ownNumber;
        RewardNumber secondDigit;
        Stamp stamp;


        public RewardNumber() : base()
        { }


        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(() => {
                if (parent == null || pageIndex == -1 || itemIndex == -1 || index == -1)
                {
                    return false;
                }

                // Page 1, box 2, slot 3 gives 3 + 10 + 20 = 33. Page 4, box 3, slot 5 gives 5 + 15
                // + 80 = 100.
                ownNumber = index + (itemIndex * 5) + (pageIndex * 4 * 5);

                // 100 has an image of its own, so it is never split into digits and never gets a
                // tens child.
                if (ownNumber == 100)
                {
                    imageName = "100";
                }
                else
                {
                    if (isSecondDigit)
                    {
                        // For 47, the tens child loads "4" from 47 / 10 % 10, and the ones image
                        // loads "7" from 47 % 10.
                        imageName = "{0}".Sprintf(ownNumber / 10 % 10);
                    }
                    else
                    {
                        imageName = "{0}".Sprintf(ownNumber % 10);
                    }
                }

                // Each slot steps 100 to the right, and every second slot drops 160. Slot 1 sits
                // at (0, 0), slot 2 at (100, -160) and slot 3 at (200, 0).
                position += new UnityEngine.Vector2(100 * (index - 1), -160 * ((index - 1) % 2));

                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
            
            // Only the ones-digit instance spawns a tens child, and the child has isSecondDigit
            // set, so the child never spawns another. The ones digit shifts 25 to the right, and
            // its stamp is nudged 25 back to the left.
            if (isSecondDigit == false && ownNumber >= 10 && ownNumber < 100)
            {
                position += new UnityEngine.Vector2(25, 0);

                secondDigit = Instantiate<RewardNumber>();
                secondDigit.parent = parent;
                secondDigit.isSecondDigit = true;
                secondDigit.pageIndex = pageIndex;
                secondDigit.itemIndex = itemIndex;
                secondDigit.index = index;

                // A stamp appears when this number does not exceed the saved stamp count. With 33
                // stamps, numbers 1 to 33 each get one.
                if (ownNumber <= DAO.Prefs.GameDataPavilion06.GetStampNum())
                {
                    stamp = Instantiate<Stamp>();
                    stamp.parentBox = parent;
                    stamp.position += new UnityEngine.Vector2(-25, 0);
                    stamp.index = ownNumber;
                }
            }
            else if (isSecondDigit == true)
            {
                // The tens child takes a fixed position, which replaces the slot offset it
                // received in Prepare.
                position = new UnityEngine.Vector2(-50, 0);
            }
            else
            {
                // Single-digit numbers and 100 get a stamp with no shift.
                if (ownNumber <= DAO.Prefs.GameDataPavilion06.GetStampNum())
                {
                    stamp = Instantiate<Stamp>();
                    stamp.parentBox = parent;
                    stamp.index = ownNumber;
                }
            }
        }


        public void Hide()
        {
            alpha = 0;
            if (secondDigit != null)
            {
                secondDigit.alpha = 0;
            }

            if (stamp != null)
            {
                stamp.alpha = 0;
            }
        }

        public void Show(float alpha = 1)
        {
            this.alpha = alpha;
            if (secondDigit != null)
            {
                secondDigit.alpha = alpha;
            }

            if (stamp != null)
            {
                stamp.alpha = alpha;
            }
        }
    }
}
