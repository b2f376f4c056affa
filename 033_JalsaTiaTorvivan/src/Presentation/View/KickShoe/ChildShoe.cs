/*
 * Drives the human player's shoe through its kick and flight. When the power-setting timeline
 * stops, the shoe is shown and kicked with the power and angle the presenter holds. The kick
 * publishes OnKicked, and this shoe's handler then runs a per-frame loop while the body keeps
 * moving. Each frame scrolls the background, records the distance from the start line and switches
 * the shoe collider by height above the ground. When the loop ends, OnPutShoe is raised once.
 */
namespace JalsaTia.Torvivan.Presentation.View.KickShoe
{
    using Data.Entity;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UniRx;
    using UnityEngine.Timeline;
    using System;
    using CAFU.Core.Presentation.View;
    using CAFU.Timeline.Presentation.Presenter;
    using static Domain.Enumerates.TimelineName;
    using Domain.Enumerates;
    using Domain.Enumerates.KickShoe;
    using UniRx.Triggers;


    public class ChildShoe : UIBehaviour, IShoeKickable
    {
        /// <summary>
        /// Fixed to Human; the OnKicked filter below compares against it, so only kicks published
        /// for this player type start this shoe's tracking.
        /// </summary>
        public PlayerType ShoePlayerType { get; } = PlayerType.Human;

        [SerializeField] private GameObject _shoe = default;

        public GameObject Shoe
        {
            get => _shoe;
            set => _shoe = value;
        }

        [SerializeField] private AudioSource _flySe = default;

        public AudioSource FlySe
        {
            get => _flySe;
            set => _flySe = value;
        }

        [SerializeField] private GameObject _shoeEffect = default;

        public GameObject ShoeEffect
        {
            get => _shoeEffect;
            set => _shoeEffect = value;
        }

        [SerializeField] private Transform _backgroundTransform = default;

        public Transform BackgroundTransform
        {
            get => _backgroundTransform;
            set => _backgroundTransform = value;
        }

        [SerializeField] private Transform _startLine = default;

        public Transform StartLine
        {
            get => _startLine;
            set => _startLine = value;
        }

        [SerializeField] private Rigidbody2D _rigidbody = default;

        [SerializeField] private GameObject _shoeEffectMask = default;

        [SerializeField] private Collider2D _shoeCollider = default;

        [SerializeField] private Collider2D _groundCollider = default;

        /// <summary>
        /// Set after OnPutShoe has been raised, so this shoe reports landing at most once even if
        /// another flight stream completes later.
        /// </summary>
        private bool _finished = default;

        protected override void Start()
        {
            base.Start();

            // The kick waits for the power-setting timeline to finish; power and angle are read
            // from the presenter at that moment, not while the gauge is still moving.
            this.GetPresenter()
                .GetPlayableDirector(TimelineName.KickShoe.PowerSet)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    this.OnBeforeKick();
                    _shoeEffectMask.SetActive(true);
                    this.KickShoe(this.GetPresenter().GetPower(), this.GetPresenter().GetAngle());
                })
                .AddTo(this);

            this.GetPresenter().OnKicked
                .Where(t => t == ShoePlayerType)
                .Subscribe(_ =>
                {
                    // Keep track on moving distance
                    DateTime startTime = DateTime.Now;
                    float flyingSecond = (float)(DateTime.Now - startTime).TotalSeconds;
                    // Runs every frame while speed is above 0.1 and completes on the first frame
                    // it is not. The completion handler below is the landing signal.
                    this.UpdateAsObservable()
                        .TakeWhile(__ => this._rigidbody.velocity.magnitude > 0.1f)
                        .Subscribe(__ =>
                        {
                            this.OnUpdateWhileFly();
                            this.SetDistance(PlayerType.Human);
                            this.SetCollisionEnabled();
                            flyingSecond = (float)(DateTime.Now - startTime).TotalSeconds;
                            // A shoe that leaves the playable area or flies for 60 seconds or more
                            // is put to sleep and scored as 0. This overwrites the distance just
                            // set by SetDistance in the same frame.
                            if (this.IsInvalidArea() || flyingSecond >= 60f)
                            {
                                this._rigidbody.Sleep();
                                this.GetPresenter().SetDistance(0.0f, PlayerType.Human);
                            }
                        },
                        err => Debug.LogWarning(err.Message),
                        () =>
                        {
                            // Completion can run more than once if OnKicked fires again for Human,
                            // but the flag lets only the first one reach OnPutShoe.
                            if (!this._finished)
                            {
                                this.GetPresenter().OnPutShoe.OnNext(Unit.Default);
                                this._finished = true;
                            }
                        })
                        .AddTo(this);                    
                })
                .AddTo(this);
        }

        private void SetCollisionEnabled()
        {
            // Only vertical separation counts. For example, shoe y = 5 and ground y = 1 gives 4,
            // so the collider is off. Shoe y = 3.5 gives 2.5, so it is on, and the shoe can only
            // touch the ground once it is close to it.
            var distance = Mathf.Abs(this.Shoe.transform.position.y - this._groundCollider.gameObject.transform.position.y);
            this._shoeCollider.enabled = distance <= 3.0f;
        }
    }
}
