/*
 * Makes one food item on the rack that the player can pick up and drag. It gets its food model
 * from the presenter by its serialized index and shows that model's sprite. It turns pointer down,
 * drag, end-drag and pointer-up into presenter calls. It also listens to the presenter's picking
 * streams and sets Jump or Stop triggers on its Animator. Every subscription is tied to this
 * component with AddTo.
 */
using JalsaTia.Life.Application;
using JalsaTia.Life.Application.Enumerate;
using JalsaTia.Life.Domain.Model;
using JalsaTia.Life.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ViewExtension = JalsaTia.Life.Presentation.View.Rack.ViewExtension;

namespace JalsaTia.Life.Presentation.View.Rack
{
    public class StockFood : UIBehaviour, CAFU.Core.Presentation.View.IView
    {
        /// <summary>
        /// Position of this item in the presenter's food list; GetFoodModel(Index) resolves the
        /// model shown here.
        /// </summary>
        [SerializeField] private int index;
        [SerializeField] private Image image;
        [SerializeField] private Animator animator;

        private int Index => index;
        private Image Image => image;
        private Animator Animator => animator;

        private IFoodModel FoodModel { get; set; }

        protected override void Start()
        {
            base.Start();
            InitializeFoodImage();
            StartObservingOnPreparePickingFoods();
            StartObservingOnStartPickingFood();
            StartObservingPointerDown();
            StartObservingOnFinishPickingFood();
            StartObservingOnFinishPickingAllFoods();
        }


        private void InitializeFoodImage()
        {
            // The model is kept in a field because StartPickingFood later hands this same instance
            // to the presenter as the picked food.
            FoodModel = this.GetPresenter().GetFoodModel(Index);
            Image.sprite = FoodModel.SetImage;
        }


        private void StartObservingOnPreparePickingFoods()
        {
            this.GetPresenter().OnPreparePickingFoodsObservable().Subscribe(_ => { OnPreparePickingFoods(); })
                .AddTo(this);
        }

        private void OnPreparePickingFoods()
        {
            Animator.SetTrigger(AnimationParameterName.Rack.ProductSet.Jump.ToString());
            // Enables hit-testing on the image so the pointer and drag streams below can receive
            // events on it.
            Image.raycastTarget = true;
        }


        private void StartObservingPointerDown()
        {
            // Pointer down starts a pick only when the presenter allows it. Drag, end-drag and
            // pointer-up are forwarded only while the presenter reports IsPicking.
            this.OnPointerDownAsObservable().Where(_ => this.GetPresenter().CanPickFood)
                .Subscribe(StartPickingFood).AddTo(this);

            this.OnDragAsObservable().Where(_ => this.GetPresenter().IsPicking)
                .Subscribe(OnDrag).AddTo(this);

            // End-drag and pointer-up both call FinishPickingFood. When both fire for one gesture,
            // the second is filtered out only if the first has already cleared IsPicking.
            this.OnEndDragAsObservable().Where(_ => this.GetPresenter().IsPicking)
                .Subscribe(_ => OnEndDrag()).AddTo(this);

            this.OnPointerUpAsObservable().Where(_ => this.GetPresenter().IsPicking)
                .Subscribe(_ => OnPointerUp()).AddTo(this);
        }

        /// <summary>
        /// Projects the pointer's screen position through Camera.main onto the plane of this item's
        /// RectTransform, giving the world position sent to the presenter.
        /// </summary>
        private Vector3 GetPositionFromPointerEventData(PointerEventData pointerEventData)
        {
            var vector = new Vector3();
            RectTransformUtility.ScreenPointToWorldPointInRectangle(transform as RectTransform, pointerEventData.position, Camera.main, out vector);

            return vector;
        }

        private void StartPickingFood(PointerEventData pointerEventData)
        {
            this.GetPresenter().StartPickingFood(FoodModel, GetPositionFromPointerEventData(pointerEventData));
        }

        private void OnDrag(PointerEventData pointerEventData)
        {
            this.GetPresenter().DragFood(GetPositionFromPointerEventData(pointerEventData));
        }

        private void OnEndDrag()
        {
            this.GetPresenter().FinishPickingFood();
        }

        private void OnPointerUp()
        {
            this.GetPresenter().FinishPickingFood();
        }


        private void StartObservingOnStartPickingFood()
        {
            this.GetPresenter().OnStartPickingFoodObservable().Subscribe(_ => { OnStartPickingFood(); })
                .AddTo(this);
        }

        private void OnStartPickingFood()
        {
            // Each StockFood subscribes to the same presenter stream, so every item on the rack
            // gets Stop when any pick starts, not just the one touched.
            Animator.SetTrigger(AnimationParameterName.Rack.ProductSet.Stop.ToString());
        }


        private void StartObservingOnFinishPickingFood()
        {
            // Jump is set again after a pick only if the presenter still allows picking, so items
            // stay stopped once no further pick is possible.
            this.GetPresenter().OnFinishPickingFoodObservable().Where(_ => this.GetPresenter().CanPickFood)
                .Subscribe(_ => OnFinishPickingFood())
                .AddTo(this);
        }

        private void OnFinishPickingFood()
        {
            Animator.SetTrigger(AnimationParameterName.Rack.ProductSet.Jump.ToString());
        }


        private void StartObservingOnFinishPickingAllFoods()
        {
            this.GetPresenter().OnFinishPickingAllFoodsObservable().Subscribe(_ => { OnFinishPickingAllFoods(); })
                .AddTo(this);
        }

        private void OnFinishPickingAllFoods()
        {
            // Unlike the finish-one handler, this sets Stop on every item without checking
            // CanPickFood.
            Animator.SetTrigger(AnimationParameterName.Rack.ProductSet.Stop.ToString());
        }
    }
}
