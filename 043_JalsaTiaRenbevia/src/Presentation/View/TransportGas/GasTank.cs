/*
 * Makes a gas tank draggable across the screen and returns it to its starting spot when the drag
 * ends. A drag lifts the tank's canvas above others and stops it blocking raycasts, so the object
 * under the pointer, such as a House, can receive the drop. Ending the drag, or pausing the app
 * mid-drag, reverses both and snaps the tank back. Image raycasts are switched on once the opening
 * sequence ends.
 */
using CAFU.Core.Presentation.View;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Domain.Model;
using JalsaTia.Common.PunctualBand.Presentation.Presenter;
using JalsaTia.Renbevia.Application.Enumerates;
using JalsaTia.Renbevia.Presentation.Presenter;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Renbevia.Presentation.View.TransportGas
{
    public class GasTank : UIBehaviour, IView
    {
        private const string OverrideSortingLayerName = "+3";
        private const int OverrideSortingOrder = 100;

        [SerializeField] private GasTankType gasTankType;
        [SerializeField] private Canvas canvas;
        [SerializeField] private CanvasGroup canvasGroup;

        public GasTankType GasTankType => gasTankType;
        private Canvas Canvas => canvas;
        private CanvasGroup CanvasGroup => canvasGroup;

        private Vector3 OriginalPosition { get; set; }
        
        /// <summary>
        /// True only between the start and end of a drag. The drag, end-drag and pause handlers do
        /// nothing while it is false.
        /// </summary>
        private bool isDragging;

        protected override void Awake()
        {
            base.Awake();
            // Captured in Awake, before any drag can start, as the local position every drag
            // returns to.
            this.OriginalPosition = transform.localPosition;
        }

        protected override void Start()
        {
            base.Start();
            
            isDragging = false;
            SetOverrideSorting(false);
            SetBlockRaycasts(true);

            this.OnBeginDragAsObservable().Subscribe(OnBeginDrag).AddTo(this);

            this.OnDragAsObservable().Where(_ => isDragging).Subscribe(OnDrag).AddTo(this);

            this.OnEndDragAsObservable().Where(_ => isDragging).Subscribe(OnEndDrag).AddTo(this);
            
            MainThreadDispatcher.OnApplicationPauseAsObservable().Where(_ => isDragging).Subscribe(_ => CancelDrag()).AddTo(this);
            
            this.GetPresenter().OnEndStartAsObservable().Subscribe(_ =>
            {
                this.GetComponent<Image>().raycastTarget = true;
            });
        }

        private void OnBeginDrag(PointerEventData pointer)
        {
            isDragging = true;
            SetOverrideSorting(true);
            SetBlockRaycasts(false);
        }

        private void OnDrag(PointerEventData pointer)
        {
            Vector3 pos;
            // Projects the pointer onto the plane of the tank's own rectangle as seen from
            // Camera.main, so the tank follows the finger in world space.
            RectTransformUtility.ScreenPointToWorldPointInRectangle(this.transform as RectTransform, pointer.position, Camera.main, out pos);
            transform.position = pos;
        }

        private void OnEndDrag(PointerEventData pointer)
        {
            isDragging = false;
            SetOverrideSorting(false);
            SetBlockRaycasts(true);

            transform.localPosition = OriginalPosition;
        }

        private void CancelDrag()
        {
            // OnEndDrag does not read its argument, so passing null has no effect on the reset.
            OnEndDrag(null);
        }

        private void SetOverrideSorting(bool overrideSorting)
        {
            Canvas.overrideSorting = overrideSorting;
            // Layer and order are written on every call; only overrideSorting toggles whether they
            // apply.
            Canvas.sortingLayerName = OverrideSortingLayerName;
            Canvas.sortingOrder = OverrideSortingOrder;
        }

        private void SetBlockRaycasts(bool blocksRaycasts)
        {
            CanvasGroup.blocksRaycasts = blocksRaycasts;
        }
    }
}
