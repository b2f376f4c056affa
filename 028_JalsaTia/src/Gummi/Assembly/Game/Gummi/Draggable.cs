/*
 * Turns pointer drags on a gummi into velocity changes on all of its jelly reference points.
 * Nothing is wired until the owning Gummi reports its jelly sprite as initialized. A drag begin
 * accepted for the top gummi disables gravity and raises drag, registers the gummi as moving with
 * the Game manager, and starts a per-physics-step loop. That loop pulls the body toward the latest
 * pointer position until pointer up. Drag end restores gravity and arms a one-shot check that can
 * push the gummi off an Edge collider. IsDragging infers the drag state from the gravity flag
 * those handlers toggle.
 */
using System;
using System.Linq;
using AccessorUtility;
using GameObjectExtension;
using JalsaTia.Gummi.Assembly.Game.TestTube;
using JalsaTia.Gummi.Manager;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.Gummi.Assembly.Game.Gummi
{
    public class Draggable : UIBehaviour, IGummiAccessor
    {
        private const float MAX_SIDE_VELOCITY = 2f;
        private const float MAX_BOTTOM_VELOCITY = 2f;

        private Vector3 latestPointerPosition;
        private Vector3 pointerDifference;
        private readonly SerialDisposable edgeSubscription = new SerialDisposable();

        protected override void Start()
        {
            base.Start();

            this.Gummi().OnInitializeJellySprite()
                .Subscribe(_ =>
                {
                    RegisterEvents();
                });
        }

        public bool IsDragging()
        {
            // Begin-drag turns gravity off and end-drag turns it back on, so the flag doubles as
            // the drag state.
            return !this.Gummi().JellySprite.CentralPoint.Body3D.useGravity;
        }

        private void RegisterEvents()
        {
            this.OnBeginDragAsObservable()
                .Where(_ => this.Gummi().Adhesion.IsTop)
                .Where(_ => Singleton<Manager.Game>.Instance.IsDraggable(this.Gummi()))
                .Subscribe(pointerEventData =>
                {
                    // Offset from the pointer to the body, added back in OnDrag so the gummi keeps
                    // its grab point instead of snapping its centre under the pointer.
                    pointerDifference = this.Gummi().CentralPoint.transform.localPosition - Camera.main.ScreenToWorldPoint(pointerEventData.position);
                    
                    // Called before AddMovingGummi, so the moving-list count used for the order
                    // does not yet include this gummi.
                    this.Gummi().SetSortingOrderForMoving();
                    
                    this.Gummi().JellySprite.m_Drag = this.Gummi().DragDragging;
                    // With gravity off, the velocity changes from RegisterDragMove are what moves
                    // the body.
                    this.Gummi().JellySprite.SetUseGravity(false);

                    Singleton<Manager.Game>.Instance.AddMovingGummi(this.Gummi());

                    // Starts a new per-step loop on each accepted drag begin; the loop ends at the
                    // next pointer up.
                    RegisterDragMove();
                });
            
            // Unfiltered, so the Game manager updates kinematic state even when the top or
            // IsDraggable check above rejects the drag.
            this.OnBeginDragAsObservable()
                .Subscribe(_ =>
                {
                    Singleton<Manager.Game>.Instance.ChangeKinematicAllGummi(this.Gummi());
                });
            
            this.OnEndDragAsObservable()
                .Where(_ => this.Gummi().Adhesion.IsTop)
                .Subscribe(_ =>
                {
                    this.Gummi().JellySprite.m_Drag = this.Gummi().DragFalling;
                    this.Gummi().JellySprite.SetUseGravity(true);

                    Singleton<Manager.Game>.Instance.CalculateSortingOrder();

                    // Assigning to the SerialDisposable disposes the previous edge watcher, so
                    // each gummi has at most one pending.
                    edgeSubscription.Disposable = this.OnTriggerStay2DAsObservable()
                        .Where(__ => this.Gummi().Adhesion.IsTop)
                        .Where(x => x.gameObject.HasComponent<Edge>())
                        .Select(x => x as CircleCollider2D)
                        .First()
                        .Subscribe(circleCollider2D =>
                        {
                            var diff = this.Gummi().CentralPoint.Body3D.position - circleCollider2D.transform.position;
                            // Gives up unless the body centre is above the edge centre by at least
                            // Mathf.Sin(45f) times the two radii summed.
                            if (diff.y < (Mathf.Sin(45f) * (this.Gummi().CircleCollider2D().radius + circleCollider2D.radius)))
                            {
                                return;
                            }
                            
                            var addForcePosition = circleCollider2D.transform.position;
                            // The target mirrors the edge's x toward the gummi's side; for an edge
                            // at x = -3, a gummi to its right targets x = -3 + 6 = 3, and one to
                            // its left targets -9.
                            if (diff.x > 0)
                            {
                                addForcePosition += Vector3.right * Mathf.Abs(circleCollider2D.transform.position.x) * 2f;
                            }
                            else
                            {
                                addForcePosition += Vector3.left * Mathf.Abs(circleCollider2D.transform.position.x) * 2f;
                            }

                            // Downward |gravity.y| plus the offset from the body to the target,
                            // applied to every point so the soft body moves as one.
                            var addForce = Vector3.down * Mathf.Abs(Physics.gravity.y) * 1f + (addForcePosition - this.Gummi().CentralPoint.Body3D.position);
                            foreach (var point in this.Gummi().JellySprite.ReferencePoints)
                            {
                                point.Body3D.AddForce(addForce, ForceMode.VelocityChange);
                            }
                        });
                });

            this.OnDragAsObservable()
                .Where(_ => this.Gummi().Adhesion.IsTop)
                .Subscribe(pointerEventData =>
                {
                    // Only stored here; the FixedUpdate loop reads it on each physics step.
                    latestPointerPosition = Camera.main.ScreenToWorldPoint(pointerEventData.position) + pointerDifference;
                });
            
            this.OnTriggerEnter2DAsObservable()
                .Where(_ => this.Gummi().Adhesion.IsTop)
                .Where(x => x.gameObject.HasComponent<Gummi>() || x.gameObject.HasComponent<Floor>())
                .Subscribe(_ =>
                {
                    // Touching another gummi or the floor replaces the DragFalling value set at
                    // drag end with the default drag.
                    this.Gummi().JellySprite.m_Drag = this.Gummi().DragDefault;

                    foreach (var point in this.Gummi().JellySprite.ReferencePoints)
                    {
                        point.Body3D.AddForce(Vector3.zero, ForceMode.VelocityChange);
                    }
                });
        }

        private void RegisterDragMove()
        {
            this.FixedUpdateAsObservable()
                .TakeUntil(this.OnPointerUpAsObservable())
                .Where(_ => !this.Gummi().Adhesion.IsAdhering || (latestPointerPosition - this.Gummi().JellySprite.CentralPoint.Body3D.position).y >= 0f)
                .Subscribe(_ =>
                {
                    var positionY = latestPointerPosition.y; 
                    var diffY = latestPointerPosition.y - (this.Gummi().JellySprite.CentralPoint.Body3D.position.y);
                    // Only downward travel is capped. For a body at y = 1, a pointer at y = -4
                    // gives diffY = -5, so the target becomes y = -1; a pointer at y = 6 is used
                    // unchanged.
                    if (diffY < -MAX_BOTTOM_VELOCITY)
                    {
                        positionY = this.Gummi().JellySprite.CentralPoint.Body3D.position.y - MAX_BOTTOM_VELOCITY;
                    }

                    var positionX = latestPointerPosition.x;
                    var diffX = latestPointerPosition.x - (this.Gummi().JellySprite.CentralPoint.Body3D.position.x);
                    // Horizontal travel is capped both ways to MAX_SIDE_VELOCITY per step.
                    if (diffX < -MAX_SIDE_VELOCITY)
                    {
                        positionX = this.Gummi().JellySprite.CentralPoint.Body3D.position.x - MAX_SIDE_VELOCITY;
                    }
                    if (diffX > MAX_SIDE_VELOCITY)
                    {
                        positionX = this.Gummi().JellySprite.CentralPoint.Body3D.position.x + MAX_SIDE_VELOCITY;
                    }

                    // The offset to the target is used as a velocity change, scaled by
                    // fixedDeltaTime / 0.02: a step of 0.01 gives half the offset per step.
                    var force = (new Vector3(positionX, positionY, latestPointerPosition.z) - this.Gummi().JellySprite.CentralPoint.Body3D.position) * (Time.fixedDeltaTime / 0.02f); // 0.02 is FixedUpdate() Time.
                    foreach (var point in this.Gummi().JellySprite.ReferencePoints)
                    {
                        point.Body3D.AddForce(force, ForceMode.VelocityChange);
                    }
                }, () =>
                {
                    // Runs when pointer up completes the loop, adding a downward velocity change
                    // of 1.5 × |gravity.y| to each point so the released gummi drops.
                    var addForce = Vector3.down * Mathf.Abs(Physics.gravity.y) * 1.5f;
                    foreach (var point in this.Gummi().JellySprite.ReferencePoints)
                    {
                        point.Body3D.AddForce(addForce, ForceMode.VelocityChange);
                    }
                });
        }
    }
}
