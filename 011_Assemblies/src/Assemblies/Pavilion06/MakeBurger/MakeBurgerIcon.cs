/*
 * Draggable ingredient icon for building the burger. Prepare decodes itemNo (1000 and above marks
 * a bun) and picks the sprite sheet, image and position for the selected burger. Perform wires the
 * pointer and drag handlers, adds a Draggable and plays a staggered appear scale. While the icon
 * is dragged it registers itself as areaRoot.nowDragging, which MakeBurgerPutTarget reads on
 * pointer up to accept or reject it. In the Special burger, icons sit in a two-column grid at half
 * scale and pulse through Scaling.
 */
using UnityEngine;
using System.Collections;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using UnityEngine.EventSystems;
using Rect = ZennoVik.Assemblies.Core.Rect;

namespace Assemblies.Pavilion06.MakeBurger
{
    public class MakeBurgerIcon : Image, ZennoVik.Assemblies.Core.IAssemblySprite
    {
        public MakeArea areaRoot;
        public Rect parent;

        /// <summary>
        /// Set once in Prepare from itemNo. It chooses the image prefix and whether GetItemNo adds
        /// 1000.
        /// </summary>
        private Type type = Type.Elem;

        private enum Type
        {
            Bun,
            Elem,
        }

        public int itemNo = -1;
        public int index = -1;
        /// <summary>
        /// Target scale for the appear and pulse animations: 1 normally, 0.5 in Special.
        /// </summary>
        private Vector3 defaultScale;

        private Draggable draggable;

        public MakeBurgerIcon()
        {
        }

        /// <summary>
        /// Rebuilds the number that Prepare split: a bun with itemNo 3 returns 1003, and an element
        /// with itemNo 3 returns 3.
        /// </summary>
        public int GetItemNo()
        {
            if (type == Type.Bun)
            {
                return itemNo + 1000;
            }
            else
            {
                return itemNo;
            }
        }

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() => {

                // index が指定されていなければ準備できない
                if(index == -1 || itemNo == -1 || areaRoot == null || parent == null)
                {
                    return false;
                }

                if (itemNo >= 1000)
                {
                    type = Type.Bun;
                    // Only the remainder is kept, so 1003 becomes a bun with itemNo 3 and image
                    // "icn_c_bun03".
                    itemNo %= 1000;
                }

                if(Models.Pavilion06.MakeBurger.instance.selected != Models.Pavilion06.MakeBurger.Burger.Special)
                {
                    spriteSheetName = "Pavilion06/MakeBurger/Evdevia";
                    imageName = "icn_c_{0}{1:D2}".Sprintf(type.ToString().ToLower(), itemNo);
                    // One column with a 275 step: index 0 sits at y 350, index 1 at 75 and index 2
                    // at -200.
                    position = new Vector2(0, (index * -275 + 350));
                    defaultScale = Vector3.one;
                }
                else
                {
                    spriteSheetName = "Pavilion06/MakeBurger/Special";
                    imageName = "icn_sp_{0}{1:D2}".Sprintf(type.ToString().ToLower(), itemNo);
                    // Two columns at x -100 and 100, with rows 180 apart starting at y 420; index
                    // 3 lands at (100, 240).
                    position = new Vector2((index % 2 * 200) - 100, 420 - (index / 2 * 180));
                    defaultScale = Vector3.one * 0.5f;
                }

                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            AddEventHandler(EventTriggerType.PointerDown, (eventData) => {
            });

            AddEventHandler(EventTriggerType.PointerUp, (eventData) => {
            });

            AddEventHandler(EventTriggerType.BeginDrag, OnBeginDrag);

            AddEventHandler(EventTriggerType.Drag, (eventData) => {
            });

            AddEventHandler(EventTriggerType.EndDrag, OnEndDrag);

            // The appear sequence below waits 1 + (index + 1) × 0.5 s before growing to
            // defaultScale, so index 0 appears at 1.5 s and index 2 at 2.5 s.
            draggable = Draggable.AddComponentTo(this, Draggable.DragType.Both);

            // 出現演出
            sequence.InitOrLoad("Init").
                Wait(1 + (index + 1) * 0.5f).
                ScaleToWithWait(this, defaultScale, duration: 0.5f, easeType: EaseType.easeOutBack).
                Run();

            if (Models.Pavilion06.MakeBurger.instance.selected == Models.Pavilion06.MakeBurger.Burger.Special)
            {
                Scaling();
            }

        }


        public void Scaling()
        {
            // ハンバーガーバンズゴーストを表示
            if (Models.Pavilion06.MakeBurger.instance.selected != Models.Pavilion06.MakeBurger.Burger.Special && type == Type.Bun && (itemNo + 1000) == Models.Pavilion06.MakeBurger.BURGER_ITEM_LIST[Models.Pavilion06.MakeBurger.instance.selected][0][0])
            {
                // The ghost is a new icon under the same parent with itemNo + 1000, so its own
                // Prepare reads it as a bun with this icon's number.
                MakeBurgerIcon ghost = parent.Instantiate<MakeBurgerIcon>();
                ghost.parent = parent;
                ghost.areaRoot = areaRoot;
                ghost.itemNo = itemNo + 1000;
                ghost.index = index;
                ghost.scale = Vector3.one;

                ghost.sequence.InitOrLoad("Ghost").
                    Wait(0.5f).
                    Add(() => {
                        // After 0.5 s the ghost moves under Container.instance at this icon's
                        // world position. It then slides to (0, -300, 0) over 1 s and is destroyed
                        // 0.5 s after it arrives.
                        ghost.transform.SetParent(Container.instance.transform);
                        ghost.position = this.transform.position;
                    }).
                    MoveToWithWait(ghost, new Vector3(0, -300f, 0), duration: 1f, easeType: EaseType.easeOutSine).
                    Wait(0.5f).
                    Add(() => {
                        GameObject.Destroy(ghost.gameObject);
                    }).
                    Run();
            }

            sequence.InitOrLoad("Scaling", true).
                Wait(1f).
                // 拡大アニメーション
                Add(() => {

                    // The pulse only enlarges a fully opaque icon; a dimmed icon still gets the
                    // shrink back to defaultScale.
                    if (alpha == 1)
                    {
                        ScaleTo(defaultScale * 1.25f, duration: 0.25f, easeType: EaseType.linear);
                    }

                }).Wait(0.255f).Add(() => {
                    // Each wait is 0.255 s against a 0.25 s tween, so each scale finishes before
                    // the next one starts.
                    ScaleTo(defaultScale, duration: 0.25f, easeType: EaseType.linear);
                }).Wait(0.255f).
                Run();

            // 置く理由がさっぱりわからないこんなのですが一応置いておきます
            Activate();
        }

        private void OnBeginDrag(PointerEventData eventData)
        {
            // MakeBurgerPutTarget reads this field on pointer up to learn which icon was dropped.
            areaRoot.nowDragging = this;

            // 手前に持ってくる
            sortingOrder += 5;
            // The parent is raised too, so the icon draws above neighbouring groups. OnEndDrag
            // lowers both by the same 5.
            parent.sortingOrder += 5;
        }

        private void OnEndDrag(PointerEventData eventData)
        {
            // 奥に下げる
            if(areaRoot.nowDragging == this)
            {
                // Lowered only if this icon is still the registered one. If MakeBurgerPutTarget's
                // pointer down has already cleared nowDragging, this step is skipped.
                sortingOrder -= 5;
                parent.sortingOrder -= 5;
            }
            areaRoot.nowDragging = null;
        }

        public void Activate()
        {
            // Restores full opacity only; eventReceivable is not turned back on, so an icon that
            // Deactivate switched off stays unresponsive.
            alpha = 1;
        }

        public void Deactivate()
        {
            // In Special, icons are never dimmed or disabled, so they stay usable after a put.
            if(Models.Pavilion06.MakeBurger.instance.selected != Models.Pavilion06.MakeBurger.Burger.Special)
            {
                alpha = 0.3f;
                eventReceivable = false;
            }
        }

        public void OnApplicationPause(bool pauseState)
        {
            // Unity sends this message on pause. Cancelling the drag and calling OnEndDrag with
            // null resets the sorting order and nowDragging; OnEndDrag never reads its argument.
            // draggable is set in Perform, so this relies on Perform having run.
            draggable.CancelDrag();
            OnEndDrag(null);
        }
    }
}
