/*
 * Makes a skewer draggable into the bowl in a fixed order. Start attaches begin, drag and end-drag
 * handlers that act only while CanMoving holds. The drag lifts the skewer, follows the pointer,
 * and snaps it back on release. When BowlDropArea accepts the drop, it calls OnDrop, which reports
 * the type to the presenter and removes the skewer.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Dalrevel.Application.Enumerate;
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Dalrevel.Presentation.View.Coat
{
    /// <summary>スキュアの View（MVP の Presentation層 の View）</summary>
    public class Skewer : UIBehaviour, IButtonView, IView
    {
        /// <summary>スキュアの種類</summary>
        [SerializeField]
        private SkewerType skewerType;
        public SkewerType SkewerType
        {
            get
            {
                return skewerType;
            }
        }

        /// <summary>SkewerRootオブジェクト</summary>
        [SerializeField]
        private GameObject skewerRoot;
        private GameObject SkewerRoot
        {
            get
            {
                return skewerRoot;
            }
        }

        /// <summary>Bowl_Front Canvasオブジェクト</summary>
        [SerializeField]
        private GameObject bowlFrontCanvas;
        private GameObject BowlFrontCanvas
        {
            get
            {
                return bowlFrontCanvas;
            }
        }

        /// <summary>ドラッグ前のオブジェクトの元位置情報</summary>
        private Vector3 originalPosition;

        protected override void Start()
        {
            this.OnBeginDragAsObservable()
                .Where(x => CanMoving())
                .Subscribe(OnBeginDrag)
                .AddTo(this);

            this.OnDragAsObservable()
                .Where(x => CanMoving())
                .Subscribe(OnDrag)
                .AddTo(this);

            this.OnEndDragAsObservable()
                .Where(x => CanMoving())
                .Subscribe(OnEndDrag)
                .AddTo(this);
        }

        /// <summary>ドラッグできるかどうか</summary>
        public bool CanMoving()
        {
            // The presenter's finish count picks the one skewer that may move: 0 allows Shrimp, 1
            // Pork, 2 QuailsEgg, and any other count none. For example, with count 1 a Pork skewer
            // returns true and a Shrimp skewer false.
            var count = this.GetPresenter().GetFinishCount();
            if(count == 0 && SkewerType == SkewerType.Shrimp)
            {
                return true;
            }
            else if(count == 1 && SkewerType == SkewerType.Pork)
            {
                return true;
            }
            else if(count == 2 && SkewerType == SkewerType.QuailsEgg)
            {
                return true;
            }

            return false;
        }

        /// <summary>ドラッグ処理開始</summary>
        void OnBeginDrag(PointerEventData pointer)
        {
            GetComponent<AudioSource>().Play();
            this.GetPresenter().StopShowBowl1Loop();
            originalPosition = transform.localPosition;
            // Turning off blocksRaycasts lets the pointer ray reach the drop area under the
            // skewer, so that area's drop event fires.
            SetBlocksRaycasts(false);
            // Raises the bowl front canvas's own sort order during the drag; OnEndDrag and both
            // drop areas switch it back off.
            BowlFrontCanvas.GetComponent<Canvas>().overrideSorting = true;
        }

        /// <summary>ドラッグ中処理</summary>
        void OnDrag(PointerEventData pointer)
        {
            var screenPosition = Vector3.zero;
            // Converts the pointer's screen position to a world point on this RectTransform's
            // plane, using the main camera.
            RectTransformUtility.ScreenPointToWorldPointInRectangle(transform as RectTransform, pointer.position, Camera.main, out screenPosition);
            transform.position = screenPosition;
        }

        /// <summary>ドラッグ終了処理</summary>
        void OnEndDrag(PointerEventData pointer)
        {
            transform.localPosition = originalPosition;
            SetBlocksRaycasts(true);
            BowlFrontCanvas.GetComponent<Canvas>().overrideSorting = false;
        }

        /// <summary>ドロップ処理</summary>
        public void OnDrop()
        {
            // The type is reported before Remove deactivates this object and destroys its root.
            this.GetPresenter().PlayDropBowl(skewerType);
            this.GetPresenter().SetMovingSkewerType(SkewerType);

            Remove();
        }

        /// <summary>レイキャストをブロックするかどうかの設定</summary>
        private void SetBlocksRaycasts(bool blocksRaycasts)
        {
            gameObject.GetComponent<CanvasGroup>().blocksRaycasts = blocksRaycasts;
        }

        /// <summary>ドラッグしたオブジェクト削除処理</summary>
        public void Remove()
        {
            gameObject.SetActive(false);
            Destroy(SkewerRoot);
        }
    }
}
