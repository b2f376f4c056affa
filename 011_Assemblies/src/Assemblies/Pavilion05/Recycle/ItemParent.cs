/*
 * Drives one draggable item on the conveyor. It picks a random ItemType, shows a matching target
 * frame, spawns an Item of the same type, and moves along a three-leg path. When a drag begins,
 * the path stops and the object registers itself as Container.instance.nowDraggingItem. The caller
 * that judges the drop calls DoCorrect or DoNotCorrect, and both clear canDragEnd. If canDragEnd
 * is still set 0.2 seconds after the drop, OnEndDrag reports a failure to Container. The correct,
 * incorrect and end-of-belt exits each remove the object from Container and destroy it, and Stop
 * freezes the motion.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using Cafu.Coroutine;
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using ItemType = Models.Pavilion05.Recycle.ItemType;
using Sequence = ZennoVik.Utilities.Sequence;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion05.Recycle
{
    public class ItemParent : Image, IAssemblySprite
    {
        /// <summary>
        /// This is public, but the prepare delegate overwrites it with a random value, and Perform
        /// copies it to the Item.
        /// </summary>
        public ItemType type = ItemType.Unknown;
        
        /// <summary>
        /// Set on BeginDrag and never cleared. The Moving sequence checks it after each leg and
        /// stops instead of going on.
        /// </summary>
        private bool isDragStart;
        
        /// <summary>
        /// True from BeginDrag until DoCorrect or DoNotCorrect clears it. If it is still true 0.2
        /// seconds after the drop, the End sequence treats the drop as failed.
        /// </summary>
        private bool canDragEnd;
        
        private Item item;
        
        public override void Prepare()
        {
            base.Prepare();
            
            onPrepareDelegateList.Add(delegate {

                // The int upper bound of Random.Range is exclusive, so the cast value runs from 0
                // to two less than the number of ItemType names. For example, with five names it
                // is 0 to 3.
                type = (ItemType)UnityEngine.Random.Range(0, Enum.GetNames(typeof(ItemType)).Length - 1);
                
                switch (type) 
                {
                case ItemType.Can:
                    spriteSheetName = "Pavilion05/Common/Can";
                    imageName = "target_can_pink";
                    break;
                case ItemType.Glass:
                    spriteSheetName = "Pavilion05/Common/Can";
                    imageName = "target_bottle_blue";
                    break;
                case ItemType.PET:
                    spriteSheetName = "Pavilion05/Common/Can";
                    imageName = "target_pet_green";
                    break;
                // Other, and any value without its own case, gets the yellow dust target.
                default:
                    spriteSheetName = "Pavilion05/Recycle/Parts01";
                    imageName = "target_dust_yellow";
                    break;
                }
                
                return true;
            });
        }
        
        public override IEnumerator Perform() {
            yield return StartCoroutine(base.Perform());
            
            //ドラッグを始める
            Draggable.AddComponentTo(this, Draggable.DragType.Both);
            
            AddEventHandler(EventTriggerType.PointerDown,  delegate {} );
            AddEventHandler(EventTriggerType.PointerUp, delegate {} );
            AddEventHandler(EventTriggerType.BeginDrag, OnBeginDrag);
            AddEventHandler(EventTriggerType.EndDrag, OnEndDrag );
            
            // Three linear legs: x to -50 over 5.5 seconds, y to -400 over 2.5 seconds, then x to
            // -1500 over 6 seconds. After each leg, a dragged item stops the sequence. Otherwise
            // sortingOrder goes up by one and the tween components are removed before the next
            // leg.
            sequence.InitOrLoad("Moving").Add(delegate {

            })
            .MoveToXWithWait(this, -50, 5.5f, EaseType.linear)
            .Add(delegate {

                if (isDragStart) {
                    sequence.Load("Moving").StopImmediately();
                }
                else {
                    sortingOrder++;

                    gameObject.RemoveComponent<PositionY>();
                    gameObject.RemoveComponent<iTween>();
                }
            })
            .MoveToYWithWait(this, -400, 2.5f, EaseType.linear)
            .Add(delegate {

                if (isDragStart) {
                    sequence.Load("Moving").StopImmediately();
                }
                else {
                    sortingOrder++;
                    
                    gameObject.RemoveComponent<PositionX>();
                    gameObject.RemoveComponent<iTween>();
                }
            })
            .MoveToXWithWait(this, -1500, 6, EaseType.linear)
            .Add(delegate {

                // Reaching the end without being dragged means nobody handled the item, so it is
                // removed from Container and destroyed at once.
                if (!isDragStart) {
                    sequence.Load("Moving").StopImmediately();

                    Container.instance.RemoveItem(this);
                    
                    //この時はDestroyしてしまう
                    Destroy(gameObject);
                }
            })
            .Run();
            
            // Created after the path starts. Its type is copied right after creation, because Item
            // picks no image while its type is Unknown.
            item = Instantiate<Item>();
            item.type = type;
        }

        //ドラッグを始める
        private void OnBeginDrag(PointerEventData eventData) {

            //ドラッグ中のものがあるならば、失格にする
            if (Container.instance.nowDraggingItem != null) {
                Container.instance.DoNotCorrect();
            }

            item.ChangeHilight();

            // While dragged, Other items are drawn at half opacity and all other types fully
            // opaque.
            if (type == ItemType.Other) {
                alpha = 0.5f;
            }
            else {            
                alpha = 1;
            }
            
            isDragStart = true;
            
            // Armed here so that a drop nobody judges within 0.2 seconds counts as a failure in
            // OnEndDrag.
            canDragEnd = true;

            // Raised by 10 so the dragged item draws above the items still moving.
            sortingOrder += 10;

            Container.instance.nowDraggingItem = this;

            // Removing the tween components here stops the belt motion at once, even in the middle
            // of a leg.
            gameObject.RemoveComponent<PositionY>();
            gameObject.RemoveComponent<iTween>();
            
            gameObject.RemoveComponent<PositionX>();
            gameObject.RemoveComponent<iTween>();
        }

        //ドラッグを終える
        public void OnEndDrag(PointerEventData eventData) {

            //少し待ってくだされ
            sequence.InitOrLoad("End")
            .Wait(0.2f)
            .Add(delegate {

                //ドラッグを失敗したならば、失格にする
                if (canDragEnd) {
                    Container.instance.DoNotCorrect();
                }
            })
            .Run();
        }

        public void DoCorrect() {

            // This blocks further pointer events. Clearing canDragEnd stops the pending End check
            // from also reporting a failure.
            eventReceivable = false;
            
            canDragEnd = false;
            
            Instantiate<ParticleStars>().scale = Vector2.one * 1.25f;
            
            var judge = Instantiate<ItemJudge>();
            judge.scale = Vector2.one * 1.25f;
            // Other items get the smaller "point_up10" judge, and every other type gets
            // "point_up30".
            judge.type = type == ItemType.Other ? ItemJudge.Type.CorrectOther : ItemJudge.Type.Correct;
            
            item.AlphaTo(0, 0.5f, EaseType.linear, LoopType.none);
            AlphaTo(0, 0.5f, EaseType.linear, LoopType.none);
            
            //効果音
            sequence.InitOrLoad("DoCorrect")
            .Play("Pavilion05/Recycle/SE_recycle_ok", "SE_recycle_ok"+GetInstanceID())
            .Wait(0.5f)
            .WaitForFinishPlay("SE_recycle_ok"+GetInstanceID())
            .Play("Pavilion05/Recycle/SE_OK", "SE_OK"+GetInstanceID())
            .Wait(0.5f)
            .WaitForFinishPlay("SE_OK"+GetInstanceID())
            .Add(delegate {

                // This runs only after both sound effects have finished. The keys carry
                // GetInstanceID so that each item waits on its own clips, and the object stays in
                // Container until then.
                Container.instance.RemoveItem(this);
                
                //ドラッグを終わらせた時には、Destroyのみを行う
                Destroy(gameObject);
            }).Run();
        }
        
        public void DoNotCorrect() {

            eventReceivable = false;
            
            //ドラッグを終わらせた直後であれば、canはfalseに
            canDragEnd = false;

            // Only non-Other items scale this Incorrect judge up to 1.25.
            var judge = Instantiate<ItemJudge>();
            judge.type = ItemJudge.Type.Incorrect;
            
            if (type != ItemType.Other) {
                judge.scale = Vector2.one * 1.25f;
            }
            
            //ブー！
            ResourceLoader.instance.PlaySE("Pavilion05/Recycle/SE_recycle_ng");
            
            //揺れる
            var z = UnityEngine.Random.Range(-360.0f, 360.0f);

            // The item and its judge spin in opposite directions by the same random angle, between
            // -360 and 360, over 0.2 seconds.
            RotateToZ(z, 0.2f);
            judge.RotateToZ(-z, 0.2f);
            
            MoveByX(UnityEngine.Random.Range(-150.0f, 150.0f), 0.2f, EaseType.easeOutSine);
            // A random sideways shift of up to 150, plus a ping-pong hop of 50 to 100, while both
            // images fade out over one second.
            MoveByY(UnityEngine.Random.Range(50.0f, 100.0f), 0.15f, EaseType.linear, LoopType.pingPong);

            item.AlphaTo(0, 1, EaseType.linear, LoopType.none);
            AlphaTo(0, 1, EaseType.linear, LoopType.none);

            // Unlike DoCorrect, removal from Container happens at once. The object itself lingers
            // for 2.25 seconds so the shake and fade can play.
            Container.instance.RemoveItem(this);

            Destroy(gameObject, 2.25f);
        }
        
        public void Stop() {
            // With no Moving sequence yet, because Perform has not created it, there is nothing to
            // stop.
            if (!sequence.Exists("Moving")) {
                return;
            }
            
            sequence.Load("Moving").StopImmediately();
            
            gameObject.RemoveComponent<PositionY>();
            gameObject.RemoveComponent<iTween>();

            gameObject.RemoveComponent<PositionX>();
            gameObject.RemoveComponent<iTween>();
        }
    }
}
