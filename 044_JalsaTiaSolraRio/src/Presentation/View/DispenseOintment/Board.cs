/*
 * Turns swipes on the ointment board into mixing and packing calls on the dispense-ointment
 * presenter, and switches three 2D colliders to match the presenter's state. On Start it
 * subscribes to two presenter streams, swipe-state changes and packing, which enable or disable
 * the colliders. It also subscribes to the Gesture component's left and right swipes, which call
 * Mix or Pack when the presenter's flags allow. Every subscription is tied to this object's
 * lifetime through AddTo.
 */
using System;
using JalsaTia.SolraRio.Domain.Component;
using JalsaTia.SolraRio.Domain.Enumerates;
using JalsaTia.SolraRio.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.SolraRio.Presentation.View.DispenseOintment
{
  [RequireComponent(typeof(Gesture))]
  public class Board : UIBehaviour, CAFU.Core.Presentation.View.IView
  {
    /// <summary>
    /// Collider for the left mixing swipe. It is enabled only while the presenter expects a left
    /// swipe and mixing is allowed.
    /// </summary>
    [SerializeField] private BoxCollider2D colliderSwipeLeft = default;
    [SerializeField] private BoxCollider2D colliderSwipeRight = default;
    [SerializeField] private BoxCollider2D colliderSwipePacking = default;

    private BoxCollider2D ColliderSwipeLeft{ get{ 
      return this.colliderSwipeLeft;
    } }
    private BoxCollider2D ColliderSwipeRight { get{ 
      return this.colliderSwipeRight;
    } }
    private BoxCollider2D ColliderSwipePacking { get{ 
      return this.colliderSwipePacking;
    } }

    protected override void Start()
    {
      base.Start();
      this.StartObservingSwipe();
    }

    private void StartObservingSwipe()
    {
      //スワイプ方向が変わった時
      this.GetPresenter().MixSwipeStateObservable()
        .Subscribe(state => {
          // Each collider is recomputed on every state change. For example, state Right with
          // CanMixing true leaves the left collider off and the right collider on. The packing
          // collider follows CanPacking whatever the direction.
          this.ColliderSwipeLeft.enabled = state == OintmentMixingSwipeType.Left && this.GetPresenter().CanMixing;
          this.ColliderSwipeRight.enabled = state == OintmentMixingSwipeType.Right && this.GetPresenter().CanMixing;
          this.ColliderSwipePacking.enabled = this.GetPresenter().CanPacking;
          return;
        }).AddTo(this);

      //練る
      this.GetComponent<Gesture>().OnSwipeLeftAsObservable
        .Where(_ => this.GetPresenter().CanSwipe)
        .Where(_ => this.GetPresenter().CanMixing)
        .Where(_ => this.GetPresenter().MixSwipeState == OintmentMixingSwipeType.Left)
        .Subscribe(_ => {
          // Mix runs only when CanSwipe, CanMixing and an expected direction of Left all hold. A
          // left swipe while the state is Right is dropped, so the swipe direction must follow the
          // presenter's state.
          this.GetPresenter().Mix();
          return;
        }).AddTo(this);
      this.GetComponent<Gesture>().OnSwipeRightAsObservable
        .Where(_ => this.GetPresenter().CanSwipe)
        .Where(_ => this.GetPresenter().CanMixing)
        .Where(_ => this.GetPresenter().MixSwipeState == OintmentMixingSwipeType.Right)
        .Subscribe(_ => {
          this.GetPresenter().Mix();
          return;
        }).AddTo(this);

      //詰める
      this.GetPresenter().OnPackingObservable()
        .Subscribe(_ => {
          // Once packing is possible, both mixing colliders go off and the packing collider comes
          // on.
          this.ColliderSwipeLeft.enabled = !this.GetPresenter().CanPacking;
          this.ColliderSwipeRight.enabled = !this.GetPresenter().CanPacking;
          this.ColliderSwipePacking.enabled = this.GetPresenter().CanPacking;
          return;
        }).AddTo(this);
      // A second subscription to the same left-swipe stream. It calls Pack whenever CanSwipe and
      // CanPacking hold, without checking MixSwipeState.
      this.GetComponent<Gesture>().OnSwipeLeftAsObservable
        .Where(_ => this.GetPresenter().CanSwipe)
        .Where(_ => this.GetPresenter().CanPacking)
        .Subscribe(_ => {
          this.GetPresenter().Pack();
          return;
        }).AddTo(this);
    }
  }
}
