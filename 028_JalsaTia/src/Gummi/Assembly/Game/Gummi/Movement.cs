/*
 * Tells the Game manager that a gummi's move is finished once it settles. After the jelly sprite
 * is initialized, a pointer up on the top gummi that the Game manager lists as moving starts
 * detection. Gummi.Reject also starts it after a 500 ms delay. Detection watches physics steps
 * until the central body's speed drops below 0.3 while Adhesion reports adhering, then calls
 * MoveComplete once.
 */
using AccessorUtility;
using JalsaTia.Gummi.Manager;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.Gummi.Assembly.Game.Gummi
{
    public class Movement : UIBehaviour, IGummiAccessor
    {
        private const float MOVEMENT_DETECTION_MAGNITUDE_THRESHOLD = 0.3f;

        private Rigidbody gummiRigidBody;
        public Rigidbody GummiRigidBody
        {
            get 
            {
                if (gummiRigidBody == null)
                {
                    // Read lazily, since CentralPoint is only set once the jelly sprite is
                    // initialized.
                    gummiRigidBody = this.Gummi().CentralPoint.Body3D;
                }
                return gummiRigidBody; 
            }
            set { gummiRigidBody = value; }
        }

        protected override void Start()
        {
            this.Gummi().OnInitializeJellySprite()
                .Subscribe(_ =>
                {
                    RegisterEvents();
                });
        }

        private void RegisterEvents()
        {
            this.OnPointerUpAsObservable()
                .Where(_ => this.Gummi().Adhesion.IsTop)
                .Where(_ => Singleton<Manager.Game>.Instance.IsMovingGummi(this.Gummi()))
                .Subscribe(_ =>
                {
                    RegisterMovementDetection();
                });
        }

        private System.IDisposable subscribedMovementDetection;
        /// <summary>
        /// Disposing the previous watcher first keeps at most one pending; Take(1) reports once,
        /// and AddTo(gameObject) ends the watcher with the object.
        /// </summary>
        public void RegisterMovementDetection()
        {
            if (subscribedMovementDetection != null)
            {
                subscribedMovementDetection.Dispose();
            }
            this.subscribedMovementDetection = this.FixedUpdateAsObservable()
                        .Where(_ => GummiRigidBody.velocity.magnitude < MOVEMENT_DETECTION_MAGNITUDE_THRESHOLD)
                        .Where(_ => this.Gummi().Adhesion.IsAdhering)
                        .Take(1)
                        .Subscribe(_ =>
                        {
                            Singleton<Manager.Game>.Instance.MoveComplete(this.Gummi());
                        })
                        .AddTo(gameObject);
        }
    }
}
