/*
 * Drop target for one luggage style. A dropped Bag that matches the style and is not yet stored is
 * marked stored on both sides, plays its correct animation and snaps onto this target; any other
 * bag plays its incorrect animation. After each correct drop, it checks whether every active
 * Luggage target is filled. If so, it finishes the game and hides the stored bags 0.4 seconds
 * later.
 */
using System;
using System.Linq;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;
using JalsaTia.Evreto.Application.Enumerate;

namespace JalsaTia.Evreto.Presentation.View.Luggage
{
    /// <summary>
    /// 道具袋のView。
    /// </summary>
    public class Luggage : UIBehaviour, IView
    {
        [SerializeField]
        private BagStyle bagStyle;

        /// <summary>
        /// 道具袋の種類。
        /// </summary>
        private BagStyle BagStyle => bagStyle;

        /// <summary>
        /// 格納されているかどうか。
        /// </summary>
        public bool IsPut { get; private set; }

        protected override void Start()
        {
             // ドロップした時にドロップされたカバンが正解か判定する
            this.OnDropAsObservable()
                .Subscribe(OnDrop)
                .AddTo(this);
        }

        /// <summary>
        /// ドロップされた時の処理。
        /// </summary>
        /// <param name="pointer">ポインタ。</param>
        private void OnDrop(PointerEventData pointer)
        {
            // 正解の道具袋アイコンの複数ドロップを防いでいる
            if (IsPut)
            {
                // Once a target is filled it ignores all later drops, so a bag dropped on it again
                // gets no feedback.
                return;
            }

            // pointerDrag is the object being dragged, and it must carry a Bag component.
            var draggedObject = pointer.pointerDrag.gameObject;
            var bag = draggedObject.GetComponent<Bag>();

            // カバンの種類が一致し、まだ格納されていない場合は正解とする
            if (BagStyle == bag.BagModel.Style && !bag.BagModel.IsPut)
            {
                bag.BagModel.IsPut = true;
                IsPut = true;
                bag.PlayCorrect();

                // 格納されたカバンを道具袋の位置に合わせる
                draggedObject.transform.position = transform.position;

                // 格納終了の判定に移る
                CheckFinish();
            }
            else
            {
                bag.BagModel.IsPut = false;
                IsPut = false;
                bag.PlayIncorrect();
            }
        }

        /// <summary>
        /// 格納終了の判定をする。
        /// </summary>
        private void CheckFinish()
        {
            // FindObjectsOfType returns only active Luggage objects. With three targets of which
            // two are filled, nothing happens until the third one is filled.
            var luggages = FindObjectsOfType<Luggage>();
            if (luggages.Length > 0)
            {
                if (luggages.All(x => x.GetComponent<Luggage>().IsPut))
                {
                    ViewExtension.GetPresenter(this).FinishGame();
                    // Stored bags are deactivated, not destroyed, 0.4 seconds after the finish
                    // call.
                    Observable.Timer(TimeSpan.FromSeconds(0.4))
                        .Subscribe(_ => HideBags())
                        .AddTo(this);
                }
            }
        }

        /// <summary>
        /// 格納されたカバンを消す。
        /// </summary>
        private void HideBags()
        {
            var bags = FindObjectsOfType<Bag>();
            foreach (var bag in bags)
            {
                if (bag.GetComponent<Bag>().BagModel.IsPut)
                {
                    bag.GetComponent<Bag>().gameObject.SetActive(false);
                }
            }
        }
    }
}
