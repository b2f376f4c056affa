/*
 * Makes an ingredient draggable into the bowl once the presenter initializes an ingredient of the
 * same type. Its active stream wires up dragging, and its inactive stream hides the GameObject.
 * While it is dragged, the object follows the pointer with raycasts off. It returns to its
 * starting local position when the drag ends or when the application pause stream emits.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Velnedex.Domain.Enumerates;
using JalsaTia.Velnedex.Presentation.Presenter.Workshop;
using UnityEngine.UI;
using JalsaTia.Velnedex.Domain.Model;
using JalsaTia.Common.Projects;

namespace JalsaTia.Velnedex.Presentation.View.Workshop.Knead
{
    public class Ingredient : UIBehaviour, CAFU.Core.Presentation.View.IView
    {
        /// <summary>
        /// Set in the Inspector. It filters which presenter events this object reacts to, and it is
        /// the value handed on when the object is dropped on the Bowl.
        /// </summary>
        [SerializeField]
        IngredientType type;

        public IngredientType Type { get { return type; } }

        Vector3 OriginalPosition { get; set; }

        protected override void Start()
        {
            base.Start();

            // Captured once at Start, before any drag, so InitializePosition returns the object to
            // its starting layout position.
            OriginalPosition = transform.localPosition;

            this.GetPresenter().InitializedIngredientAsObservable()
                .Where(x => x.Type == Type)
                .Subscribe(x =>
                {
                    this.GetPresenter().IngredientActiveAsObservable(Type)
                        .Subscribe(_ =>
                        {
                            OnActive();
                        }).AddTo(this);

                    this.GetPresenter().IngredientInactiveAsObservable(Type)
                        .Subscribe(_ =>
                        {
                            OnInactive();
                        }).AddTo(this);
                })
                .AddTo(this);
        }

        void OnActive()
        {
            // Turning off blocksRaycasts lets the raycast under the pointer pass through this
            // object, so the Bowl underneath receives the drop. InitializePosition turns raycasts
            // back on.
            this.OnBeginDragAsObservable().Subscribe(x => GetComponent<CanvasGroup>().blocksRaycasts = false).AddTo(this);

            this.OnDragAsObservable().Subscribe(OnDrag).AddTo(this);

            this.OnEndDragAsObservable().Subscribe(_ => InitializePosition()).AddTo(this);

            MainThreadDispatcher.OnApplicationPauseAsObservable()
                .Subscribe(_ => InitializePosition())
                .AddTo(this);
        }

        void OnInactive()
        {
            gameObject.SetActive(false);
        }
        
        void OnDrag(PointerEventData pointerEventData)
        {
            var worldPos = Vector3.zero;
            // Projects the screen point onto this RectTransform's plane using Camera.main, so the
            // object follows the finger in world space.
            RectTransformUtility.ScreenPointToWorldPointInRectangle(transform as RectTransform, pointerEventData.position, Camera.main, out worldPos);
            transform.position = worldPos;
        }

        void InitializePosition()
        {
            transform.localPosition = OriginalPosition;
            GetComponent<CanvasGroup>().blocksRaycasts = true;
        }
    }
}
