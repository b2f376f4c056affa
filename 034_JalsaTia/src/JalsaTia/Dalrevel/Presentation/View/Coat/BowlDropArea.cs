/*
 * Receives drops over the bowl and accepts only a Skewer whose CanMoving is true, which is the
 * skewer next in order. It then plays this object's sound, lets the skewer report itself and
 * remove itself, and turns the bowl front canvas's sorting override back off.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Dalrevel.Presentation.View.Coat
{
    /// <summary>器のドロップエリアの View（MVP の Presentation層 の View）</summary>
    public class BowlDropArea : UIBehaviour, IButtonView, IView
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
            var item = dragItem.GetComponent<Skewer>();
            // A missing Skewer component fails the Unity truth test, so drops of any other object
            // are ignored.
            if(item && item.CanMoving())
            {
                GetComponent<AudioSource>().Play();
                item.OnDrop();
                // Undoes the sorting override that Skewer.OnBeginDrag turned on.
                BowlFrontCanvas.GetComponent<Canvas>().overrideSorting = false;
            }
        }
    }
}
