/*
 * Draws one present box on a reward page and runs its reward steps. Prepare names and places the
 * box from pageIndex and itemIndex. Perform then uses the saved stamp count to pick one of three
 * looks: not yet earned, just completed, or already claimed. When the last stamp of a box lands,
 * Stamp calls GetItem, which shakes the box, centres and enlarges it, reveals an ItemParent and
 * plays the reward audio. GetItem then returns the box to its slot in the claimed look. Hide and
 * Show let the parent RewardPanel toggle boxes while another one opens.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ZennoVik;
using ZennoVik.Libraries;
using ZennoVik.Assemblies.Core;
using ZennoVik.Utilities;
using static ZennoVik.Utilities.Sequence;
using ZennoVik.Tweens;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion06.Reward {
    public class RewardPresentBox : Image, IAssemblySprite {
        public RewardPanel parent;
        /// <summary>
        /// Both indices default to -1, which Prepare treats as unassigned. Whoever creates the box
        /// must set parent, pageIndex and itemIndex before preparation can finish.
        /// </summary>
        public int pageIndex = -1;
        public int itemIndex = -1;

        // Defaults
        private Vector2 defaultPosition;
        /// <summary>
        /// Perform records the slot position and sorting order after Prepare has offset them.
        /// GetItem uses them to move the box back to its grid slot, and SortingOrderToDefault uses
        /// them to restore the order.
        /// </summary>
        private int defaultSortingOrder;

        // Children
        private List<RewardNumber> numberList = new List<RewardNumber>();
        /// <summary>
        /// The item is created only once the box is claimed, either in Perform or during GetItem.
        /// Show and Hide treat a non-null item as the sign of a claimed box.
        /// </summary>
        private ItemParent item;

        public override void Prepare() {
            base.Prepare();
            // The delegate returns false until all three fields are assigned, so preparation waits
            // for them before deriving the layout.
            onPrepareDelegateList.Add(delegate () {
                if(parent == null || pageIndex == -1 || itemIndex == -1) {
                    return false;
                } else {
                    // Earlier items draw above later ones: itemIndex 0 gets order 4 and itemIndex
                    // 3 gets order 1.
                    sortingOrder = (4 - itemIndex);
                    // pageIndex is zero-based, while the image names are one-based and two digits
                    // wide, so page 0 loads present_01.
                    imageName = "present_{0:D2}".Sprintf((pageIndex + 1));
                    // Boxes are laid out two per row: itemIndex 3 is column 1, row 1, so it moves
                    // by (+800, -600) from its base position.
                    position += new Vector2(800 * (itemIndex % 2), -600 * (itemIndex / 2));
                }
                return true;
            });
        }

        public override IEnumerator Perform() {
            yield return StartCoroutine(base.Perform());
            defaultSortingOrder = sortingOrder;
            defaultPosition = position;
            // The arithmetic gives each page twenty stamps, five per box. This box covers counts
            // from itemIndex*5 + pageIndex*20 + 1 up to that base + 5; for page 1, item 2 that is
            // 31 to 35. While the get animation is pending and the count is in that range, this
            // box is receiving the stamp and is lifted above its neighbours.
            if(Models.Pavilion06.Reward.instance.isPlayGetAnimation && (DAO.Prefs.GameDataPavilion06.GetStampNum() <= (5 + (itemIndex * 5) + (pageIndex * 4 * 5))) && DAO.Prefs.GameDataPavilion06.GetStampNum() > (itemIndex*5) + (pageIndex * 4 * 5)) {
                SortingOrderToFront();
            }
            // The count equals this box's last stamp, so the box has just been completed. It still
            // gets its five number markers in the unclaimed look, because GetItem opens it after
            // that stamp lands.
            if(Models.Pavilion06.Reward.instance.isPlayGetAnimation && DAO.Prefs.GameDataPavilion06.GetStampNum() == (5 + (itemIndex*5) + (pageIndex * 4 * 5))) {
                for(int i = 1; i <= 5; i++) {
                    var number = Instantiate<RewardNumber>();
                    number.parent = this;
                    number.pageIndex = pageIndex;
                    number.itemIndex = itemIndex;
                    number.index = i;
                    numberList.Add(number);
                }
            } else if(DAO.Prefs.GameDataPavilion06.GetStampNum() >= (5 + (itemIndex*5) + (pageIndex * 4 * 5))) {
                imageName = "present_silhouette";
                item = Instantiate<ItemParent>();
                item.parent = this;
                // The item gets the negated slot position, the same offset GetItem later builds
                // from defaultPosition.
                item.centerPosition = -position;
                foreach(var number in numberList) {
                    number.Show(0.5f);
                }
                alpha = 0.5f;
            } else {
                // Unfilled box: one marker is created per stamp slot, with indices 1 to 5.
                for(int i = 1; i <= 5; i++) {
                    var number = Instantiate<RewardNumber>();
                    number.parent = this;
                    number.pageIndex = pageIndex;
                    number.itemIndex = itemIndex;
                    number.index = i;
                    numberList.Add(number);
                }
            }
        }

        /// <summary>
        /// Plays the reward reveal for a completed box. DisneyMotion starts a separate named
        /// sequence, while this one waits 2.5 s before the box travels to the centre. This sequence
        /// ends with Container.instance.ProcessEnd, which is why Stamp calls either ProcessEnd or
        /// GetItem and never both.
        /// </summary>
        public void GetItem() {
            GoogleAnalyticsManager.instance.LogEvent(GoogleAnalyticsManager.EventAction.View, "Pavilion:06:Stamp:GetIncentiveItem");

            DisneyMotion();

            sequence.InitOrLoad("GetItem")
                .Wait(2.5f)
                .Add(delegate () {
                    // The panel is told which box is opening before that box moves to the centre.
                    parent.HideBoxes(this);
                })
                .Wait(1f)
                .PlaySE("Pavilion06/Reward/SE_box")
                .MoveTo(this, Vector3.zero, 1f, EaseType.easeOutSine)
                .ScaleTo(this, new Vector3(1.5f, 1f, 1.5f), 0.1f)
                .RotateByZWithWait(this, 5f, 0.1f)
                .ScaleTo(this, new Vector3(1.2f, 1.2f, 1.5f), 0.1f)
                .RotateByZWithWait(this, -5f, 0.1f)
                .ScaleTo(this, new Vector3(1.5f, 1f, 1.5f), 0.1f)
                .RotateByZWithWait(this, 5f, 0.1f)
                .ScaleTo(this, new Vector3(1.8f, 1.2f, 1.5f), 0.1f)
                .RotateByZWithWait(this, -5f, 0.1f)
                .ScaleTo(this, new Vector3(1.4f, 1.4f, 1.5f), 0.1f)
                .RotateByZWithWait(this, 5f, 0.1f)
                .ScaleTo(this, new Vector3(1.2f, 1.8f, 1.5f), 0.1f)
                .RotateByZWithWait(this, -5f, 0.1f)
                .ScaleTo(this, new Vector3(1.4f, 2f, 1.5f), 0.1f)
                .RotateByZWithWait(this, -5f, 0.1f)
                .ScaleTo(this, new Vector3(1.5f, 1.5f, 1.5f), 0.1f)
                .RotateToZWithWait(this, 0, 0.5f)
                .Wait(1.8f)
                .Add(delegate () {
                    // Background music is muted while the reward effect plays. After
                    // WaitForFinishPlaySE it is set to 1, not to whatever volume it had before.
                    ResourceLoader.instance.GetAudioSource("BGM").volume = 0f;
                })
                .PlaySE("Pavilion06/Reward/SE_reward_get")
                .Add(delegate () {
                    // The item is built from defaultPosition rather than position, because the box
                    // now sits at Vector3.zero and its own position would give a zero offset.
                    item = Instantiate<ItemParent>();
                    item.parent = this;
                    item.centerPosition = -defaultPosition;
                    item.isShowBackground = true;
                })
                .WaitForFinishPlaySE()
                .Add(delegate () {
                    ResourceLoader.instance.GetAudioSource("BGM").volume = 1f;
                })
                .PlayVoice("Pavilion06/Reward/VO_mc_title01")
                .Wait(3f)
                .WaitForFinishPlayVoice()
                .PlayVoice("Pavilion06/Reward/VO_mc_title")
                .Wait(1f)
                .WaitForFinishPlayVoice()
                .Add(delegate () {
                    // After the voice lines the box switches to the claimed look Perform uses:
                    // silhouette image, numbers hidden and item background removed. It then
                    // shrinks back to scale 1 and returns to its slot.
                    imageName = "present_silhouette";
                    foreach(var number in numberList) {
                        number.Hide();
                    }
                    item.HideBackground();
                })
                .ScaleTo(this, new Vector3(1f, 1f, 1f), 1f)
                .MoveToWithWait(this, defaultPosition, 1f, EaseType.easeOutSine)
                .Add(delegate () {
                    // Once back in place, the other boxes reappear and this box ends at half alpha
                    // like an already-claimed box. ProcessEnd then closes the stamp step that
                    // Stamp started.
                    parent.ShowBoxes();
                    foreach(var number in numberList) {
                        number.Hide();
                    }
                    alpha = 0.5f;
                    Container.instance.ProcessEnd();
                })
                .Run()
            ;
        }

        /// <summary>
        /// Shakes the box in place with five bursts, each opened by a box sound, and a 0.25 s pause
        /// after the third. Every burst turns -5/+5/-5/+5 degrees (or the reverse) with squash to
        /// (0.8, 1.2) and stretch to (1.2, 0.8). The final RotateToZ returns to 0 so any leftover
        /// tilt is cleared.
        /// </summary>
        private void DisneyMotion() {
            sequence.InitOrLoad("DisneyMotion")
                .PlaySE("Pavilion06/Reward/SE_box")
                .RotateByZ(this, -5f, 0.1f)
                .ScaleToWithWait(this, new Vector3(0.8f, 1.2f, 1f), 0.05f)
                .RotateByZ(this, 5f, 0.1f)
                .ScaleToWithWait(this, new Vector3(1f, 1f, 1f), 0.05f)
                .RotateByZ(this, -5f, 0.1f)
                .ScaleToWithWait(this, new Vector3(1.2f, 0.8f, 1f), 0.05f)
                .RotateByZ(this, 5f, 0.1f)
                .ScaleToWithWait(this, new Vector3(1f, 1f, 1f), 0.05f)
                .PlaySE("Pavilion06/Reward/SE_box")
                .RotateByZ(this, 5f, 0.1f)
                .ScaleToWithWait(this, new Vector3(0.8f, 1.2f, 1f), 0.05f)
                .RotateByZ(this, -5f, 0.1f)
                .ScaleToWithWait(this, new Vector3(1f, 1f, 1f), 0.05f)
                .RotateByZ(this, 5f, 0.1f)
                .ScaleToWithWait(this, new Vector3(1.2f, 0.8f, 1f), 0.05f)
                .RotateByZ(this, -5f, 0.1f)
                .ScaleToWithWait(this, new Vector3(1f, 1f, 1f), 0.05f)
                .PlaySE("Pavilion06/Reward/SE_box")
                .RotateByZ(this, 5f, 0.1f)
                .ScaleToWithWait(this, new Vector3(0.8f, 1.2f, 1f), 0.05f)
                .RotateByZ(this, -5f, 0.1f)
                .ScaleToWithWait(this, new Vector3(1f, 1f, 1f), 0.05f)
                .RotateByZ(this, 5f, 0.1f)
                .ScaleToWithWait(this, new Vector3(1.2f, 0.8f, 1f), 0.05f)
                .RotateByZ(this, -5f, 0.1f)
                .ScaleToWithWait(this, new Vector3(1f, 1f, 1f), 0.05f)
                .Wait(0.25f)
                .PlaySE("Pavilion06/Reward/SE_box")
                .RotateByZ(this, -5f, 0.1f)
                .ScaleToWithWait(this, new Vector3(0.8f, 1.2f, 1f), 0.05f)
                .RotateByZ(this, 5f, 0.1f)
                .ScaleToWithWait(this, new Vector3(1f, 1f, 1f), 0.05f)
                .RotateByZ(this, -5f, 0.1f)
                .ScaleToWithWait(this, new Vector3(1.2f, 0.8f, 1f), 0.05f)
                .RotateByZ(this, 5f, 0.1f)
                .ScaleToWithWait(this, new Vector3(1f, 1f, 1f), 0.05f)
                .PlaySE("Pavilion06/Reward/SE_box")
                .RotateByZ(this, 5f, 0.1f)
                .ScaleToWithWait(this, new Vector3(0.8f, 1.2f, 1f), 0.05f)
                .RotateByZ(this, -5f, 0.1f)
                .ScaleToWithWait(this, new Vector3(1f, 1f, 1f), 0.05f)
                .RotateByZ(this, 5f, 0.1f)
                .ScaleToWithWait(this, new Vector3(1.2f, 0.8f, 1f), 0.05f)
                .RotateByZ(this, -5f, 0.1f)
                .ScaleToWithWait(this, new Vector3(1f, 1f, 1f), 0.05f)
                .RotateToZWithWait(this, 0f, 0.1f)
                .Run();
        }

        public void DidStamp() {
            // Scale is captured first so the pulse returns exactly to it: up 10% over 0.1 s, then
            // back over 0.1 s.
            var s = scale;

            sequence.InitOrLoad("DidStamp")
                .ScaleToWithWait(this, s * 1.1f, 0.1f)
                .ScaleToWithWait(this, s, 0.1f)
                .Run();
        }


        /// <summary>
        /// Hides the box and everything it owns; item is null on an unclaimed box, hence the check.
        /// </summary>
        public void Hide() {
            alpha = 0f;
            if(item != null) {
                item.Hide();
            }
            foreach(var number in numberList) {
                number.Hide();
            }
        }

        /// <summary>
        /// Visibility follows state: a claimed box (item present) returns at half alpha with
        /// half-alpha numbers, and an unclaimed box returns at full alpha.
        /// </summary>
        public void Show() {
            if(item != null) {
                item.Show();
                alpha = 0.5f;
                foreach(var number in numberList) {
                    number.Show(0.5f);
                }
            } else {
                alpha = 1f;
                foreach(var number in numberList) {
                    number.Show(1f);
                }
            }
        }

        /// <summary>
        /// 10 is above the 4-minus-itemIndex defaults for any non-negative itemIndex.
        /// </summary>
        public void SortingOrderToFront() {
            sortingOrder = 10;
        }

        /// <summary>
        /// This restores the value only after Perform has recorded defaultSortingOrder; before that
        /// it is 0.
        /// </summary>
        public void SortingOrderToDefault() {
            sortingOrder = defaultSortingOrder;
        }
    }
}
