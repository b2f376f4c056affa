/*
 * One draggable icon in a make box, bound to an IMakeBoxModel through Inject. A drag on it first
 * goes to the scroll view. Once the presenter allows a cosmetic drag between the start point and
 * the current point, the icon either hides itself and starts dragging the cosmetic or keeps
 * scrolling the list. Ending the drag, or resuming the app after a pause, shows the icon again and
 * ends any cosmetic drag.
 */
using JalsaTia.Belterel.Domain.UseCase;
using UnityEngine.UI;
using JalsaTia.Belterel.Domain.UseCase.MakeBox;
using CAFU.Core.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityModule;
using UnityEngine.EventSystems;

namespace JalsaTia.Belterel.Presentation.View.Make
{
    public class MakeBoxIcon : UIBehaviour, IInjectableView<IMakeBoxModel>
    {
        private IMakeBoxModel MakeBoxModel { get; set; }
        private PointerEventData OriginalPointerEventData { get; set; }
        private Vector3 OriginalPosition { get; set; }
        private bool IsPause { get; set; }

        /// <summary>
        /// Must be called before Start, because Initialize reads the model's icon image.
        /// </summary>
        public void Inject(IMakeBoxModel model) => MakeBoxModel = model;

        public void MakeForGuide() => this.GetPresenter().MakeForGuide(MakeBoxModel);

        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler();

            Initialize();

            StartOnBeginDrag();
            StartOnDrag();
            StartOnEndDrag();
        }

        private void Initialize()
        {
            GetComponent<Image>().sprite = MakeBoxModel.MakeIconImage;

            // アプリがバックグラウンドになった際
            MainThreadDispatcher.OnApplicationPauseAsObservable()
                .Where(x => x)
                .Subscribe(_ => IsPause = true)
                .AddTo(this);

            MainThreadDispatcher.OnApplicationPauseAsObservable()
                .Where(x => !x && IsPause)
                .DelayFrame(1)
                .Subscribe(_ => {
                    Show();

                    this.GetPresenter().EndDragCosmetics();

                    IsPause = false;
                })
                .AddTo(this);
        }

        private void StartOnBeginDrag()
        {
            this.OnBeginDragAsObservable()
                .Subscribe(OnBeginDrag)
                .AddTo(this);
        }

        private void OnBeginDrag(PointerEventData pointerEventData)
        {
            this.GetPresenter().BeginDragScrollView(pointerEventData);

            OriginalPointerEventData = pointerEventData;
            // Start point in world space, which every later drag position is compared against.
            OriginalPosition = GetPosition(pointerEventData);

            // コスメ移動準備
            this.GetPresenter().ReadyDragCosmetics(MakeBoxModel);
        }

        private void StartOnDrag()
        {
            this.OnDragAsObservable()
                .Subscribe(OnDrag)
                .AddTo(this);
        }

        private void OnDrag(PointerEventData pointerEventData)
        {
            var position = GetPosition(pointerEventData);

            // コスメ移動中
            if (this.GetPresenter().GetIsDraggingCosmetics())
            {                
                // コスメを移動させる
                this.GetPresenter().DragCosmetics(position);
            }

            // 移動開始可能
            else if (this.GetPresenter().GetIsStartableDragCosmetics(OriginalPosition, position))
            {
                // コスメ移動可能
                if (this.GetPresenter().GetIsDraggableCosmetics(OriginalPosition, position))
                {
                    Hide();

                    this.GetPresenter().BeginDragCosmetics();
                }
                else
                {
                    // The movement cannot drag a cosmetic, so it scrolls the list instead.
                    this.GetPresenter().DragScrollView(pointerEventData);
                }
            }
        }

        private void StartOnEndDrag()
        {
            this.OnEndDragAsObservable()
                .Subscribe(OnEndDrag)
                .AddTo(this);
        }

        private void OnEndDrag(PointerEventData pointerEventData)
        {
            // Both drags are ended regardless of which branch the drag took, so the scroll view
            // and the cosmetic end together.
            this.GetPresenter().EndDragScrollView(pointerEventData);

            Show();

            // コスメ移動終了
            this.GetPresenter().EndDragCosmetics();
        }

        private void Show()
        {
            GetComponent<Image>().color = new Color(1, 1, 1, 1);
        }

        private void Hide()
        {
            GetComponent<Image>().color = new Color(1, 1, 1, 0);
        }

        private Vector3 GetPosition(PointerEventData pointerEventData)
        {
            Vector3 position;

            // Projects the screen point onto the plane of this RectTransform as seen by
            // Camera.main, giving a world position in the same space DragCosmetics assigns to
            // transform.position.
            RectTransformUtility.ScreenPointToWorldPointInRectangle(transform as RectTransform, pointerEventData.position, Camera.main, out position);

            return position;
        }
    }
}
