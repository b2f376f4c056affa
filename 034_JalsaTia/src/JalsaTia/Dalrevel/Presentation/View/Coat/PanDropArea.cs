/*
 * Receives drops over the pan and accepts only a SkewerOnBowl whose Moving is false. It then plays
 * this object's sound, calls the item's OnDrop, and turns the bowl front canvas's sorting override
 * back off. It mirrors BowlDropArea, with the accepted type and the test swapped.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Dalrevel.Presentation.View.Coat
{
    /// <summary>鉄板ドロップエリアの View（MVP の Presentation層 の View）</summary>
    public class PanDropArea : UIBehaviour, IButtonView, IView
    {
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

        protected override void Start()
        {
            this.OnDropAsObservable()
                .Subscribe(OnDrop)
                .AddTo(this);         
        }

        /// <summary>ドロップ処理</summary>
        void OnDrop(PointerEventData pointer)
        {
            var dragItem = pointer.pointerDrag.gameObject;
            var item = dragItem.GetComponent<SkewerOnBowl>();
            // A missing SkewerOnBowl component fails the Unity truth test, so drops of any other
            // object are ignored.
            if(item && !item.Moving)
            {
                GetComponent<AudioSource>().Play();
                item.OnDrop();
                BowlFrontCanvas.GetComponent<Canvas>().overrideSorting = false;
            }
        }
    }
}
