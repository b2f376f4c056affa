/*
 * Lets the player drag one skewer out of a bowl and hand it to the Coat presenter. Dragging stays
 * locked by the Moving flag until one of three bowl loop timelines starts playing. After that, the
 * begin drag, drag and end drag streams pass through. While it is dragged, the skewer stops
 * blocking raycasts and its bowl front canvas overrides sorting. When released, it snaps back to
 * where the drag began. The public OnDrop starts the put animation, clears the moving skewer type,
 * logs the result and destroys the skewer.
 */
using System;
using System.Collections.Generic;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Dalrevel.Application.Enumerate;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using CAFU.Timeline.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.Transition.Presentation.View;
using JalsaTia.Dalrevel.Data.Entity;

namespace JalsaTia.Dalrevel.Presentation.View.Coat
{
    public class SkewerOnBowl : UIBehaviour,
        IButtonView
    {
        [SerializeField] private GameObject skewerRoot;
        [SerializeField] private GameObject bowlFrontCanvas;
        private GameObject SkewerRoot => skewerRoot;
        private GameObject BowlFrontCanvas => bowlFrontCanvas;
        [SerializeField] private SkewerType skewerType;
        public SkewerType SkewerType => skewerType;
        private Vector3 originalPosition;
        /// <summary>
        /// True blocks every drag stream in Start; within this class, only the timeline
        /// subscriptions in ProfibitMoving set it to false.
        /// </summary>
        public bool Moving;
        /// <summary>
        /// Gives the analytics name for each skewer type; OnDrop indexes this directly, so a type
        /// with no entry here, such as None, throws KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<SkewerType, string> SkewerMap = new Dictionary<SkewerType, string>
        {
            {SkewerType.Shrimp, "coated_shrimp"},
            {SkewerType.Pork, "coated_meat"},
            {SkewerType.QuailsEgg, "coated_egg"},
        };

        public SkewerOnBowl()
        {
            // Starts locked, so no drag is accepted before a bowl loop timeline plays.
            Moving = true;
        }

        protected override void Start()
        {
            ProfibitMoving();
            // Each Where filter reads Moving at the moment the event arrives, not when the
            // subscription is made.
            this.OnBeginDragAsObservable().Where(_ => !Moving).Subscribe(OnBeginDrag).AddTo(this);
            this.OnDragAsObservable().Where(_ => !Moving).Subscribe(OnDrag).AddTo(this);
            this.OnEndDragAsObservable().Where(_ => !Moving).Subscribe(OnEndDrag).AddTo(this);
        }

        private void ProfibitMoving()
        {
            // Any one of the three timelines unlocks dragging; AddTo ties each subscription to
            // this component's lifetime.
            this.GetPresenter().GetPlayableDirector(TimelineName.Coat.DropBowl1_Bat1Loop).OnBehaviourPlayAsObservable().Subscribe(_ => { Moving = false; }).AddTo(this);
            this.GetPresenter().GetPlayableDirector(TimelineName.Coat.DropBowl2_Bat2Loop).OnBehaviourPlayAsObservable().Subscribe(_ => { Moving = false; }).AddTo(this);
            this.GetPresenter().GetPlayableDirector(TimelineName.Coat.DropBowl3_Bat3Loop).OnBehaviourPlayAsObservable().Subscribe(_ => { Moving = false; }).AddTo(this);
        }

        private void OnBeginDrag(PointerEventData pointer)
        {
            GetComponent<AudioSource>().Play();
            this.GetPresenter().StopDropBowlBatLoop(SkewerType);
            // Saved so that OnEndDrag can return the skewer to its starting spot.
            originalPosition = transform.localPosition;
            // Turning off raycast blocking lets the pointer reach whatever lies under the skewer,
            // so a drop target beneath it can receive the drop event.
            SetBlocksRaycasts(false);
            var canvas = BowlFrontCanvas.GetComponent<Canvas>();
            // Lets the front canvas use its own sort order while the drag lasts; OnEndDrag turns
            // it back off.
            canvas.overrideSorting = true;
        }

        private void OnDrag(PointerEventData pointer)
        {
            // Projects the pointer's screen position through the main camera onto the plane of
            // this RectTransform, and the skewer follows that world point.
            RectTransformUtility.ScreenPointToWorldPointInRectangle(transform as RectTransform, pointer.position, Camera.main, out var worldPosition);
            transform.position = worldPosition;
        }

        private void OnEndDrag(PointerEventData pointer)
        {
            SetBlocksRaycasts(true);
            transform.localPosition = originalPosition;
            var canvas = BowlFrontCanvas.GetComponent<Canvas>();
            canvas.overrideSorting = false;
        }

        public void OnDrop()
        {
            this.GetPresenter().PlayPutBat(SkewerType);
            this.GetPresenter().SetMovingSkewerType(SkewerType.None);
            // Logs a successful result under the mapped name for this skewer type.
            FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.LogEventResult(this.GetPresenter().AnalyticsSceneName, true, SkewerMap[SkewerType]);
            Remove();
        }

        private void SetBlocksRaycasts(bool blocksRaycasts)
        {
            gameObject.GetComponent<CanvasGroup>().blocksRaycasts = blocksRaycasts;
        }

        public void Remove()
        {
            gameObject.SetActive(false);
            // The object is deactivated first so it stops showing and taking input at once,
            // because Destroy only takes effect at the end of the frame.
            Destroy(SkewerRoot);
        }
    }
}
