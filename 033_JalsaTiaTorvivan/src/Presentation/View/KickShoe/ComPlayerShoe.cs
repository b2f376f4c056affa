/*
 * Drives the computer opponent's shoe with the same kick-and-flight cycle as the human shoe, but
 * with randomly drawn inputs. When the power-setting timeline stops, it draws a power and an angle
 * from its serialized ranges. It kicks with them and reports both values to the presenter as
 * scores. A per-frame loop then runs while the body moves: it scrolls the background, records the
 * distance as Computer and zeroes that distance if the shoe leaves the area or flies 60 seconds.
 * It raises OnPutShoe once when the loop ends.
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

    public class ComPlayerShoe : UIBehaviour, IShoeKickable
    {
        /// <summary>
        /// Get-only with no initializer, so it keeps the default value of PlayerType. That value is
        /// what the OnKicked filter below matches.
        /// </summary>
        public PlayerType ShoePlayerType { get; }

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

        /// <summary>
        /// Inclusive bounds for the random kick power passed to UnityEngine.Random.Range; min must
        /// not exceed max for the range to mean anything.
        /// </summary>
        [SerializeField] private float _minPower = default;

        [SerializeField] private float _maxPower = default;

        /// <summary>
        /// Inclusive bounds for the random kick angle, drawn the same way as power.
        /// </summary>
        [SerializeField] private float _minAngle = default;

        [SerializeField] private float _maxAngle = default;

        /// <summary>
        /// Guards OnPutShoe so this shoe contributes exactly one landing event to the Controller's
        /// count.
        /// </summary>
        private bool _finished = default;

        protected override void Start()
        {
            base.Start();

            this.GetPresenter()
                .GetPlayableDirector(TimelineName.KickShoe.PowerSet)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    this.OnBeforeKick();
                    // A fresh pair is drawn each time the power-setting timeline stops, so every
                    // round's opponent kick differs.
                    var power = this.GetRandomPower();
                    var angle = this.GetRandomAngle();
                    this.KickShoe(power, angle);
                    // The float values are truncated toward zero by the cast before sending. For
                    // example, a power of 37.9 is reported as 37.
                    this.GetPresenter().SendScoreWithTrigger((long)power, "com_power");
                    this.GetPresenter().SendScoreWithTrigger((long)angle, "com_angle");
                })
                .AddTo(this);

            this.GetPresenter().OnKicked
                .Where(t => t == ShoePlayerType)
                .Subscribe(_ =>
                {
                    // Keep track on moving distance
                    DateTime startTime = DateTime.Now;
                    float flyingSecond = (float)(DateTime.Now - startTime).TotalSeconds;
                    // Loops each frame while speed exceeds 0.1; completion of this stream means
                    // the shoe has come to rest.
                    this.UpdateAsObservable()
                        .TakeWhile(__ => this._rigidbody.velocity.magnitude > 0.1f)
                        .Subscribe(__ =>
                        {
                            this.OnUpdateWhileFly();
                            this.SetDistance(PlayerType.Computer);
                            flyingSecond = (float)(DateTime.Now - startTime).TotalSeconds;
                            // An out-of-area shoe or a 60-second flight forces the body to sleep
                            // and records a Computer distance of 0, replacing the value just set
                            // above.
                            if (this.IsInvalidArea() || flyingSecond >= 60f)
                            {
                                this._rigidbody.Sleep();
                                this.GetPresenter().SetDistance(0.0f, PlayerType.Computer);
                            }
                        },
                        err => Debug.LogWarning(err.Message),
                        () =>
                        {
                            // Only the first completion raises OnPutShoe, keeping this shoe to one
                            // landing event.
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

        /// <summary>
        /// Float Random.Range is inclusive at both ends, so exactly _maxPower can be drawn.
        /// </summary>
        private float GetRandomPower() { return UnityEngine.Random.Range(this._minPower, this._maxPower); }

        private float GetRandomAngle() { return UnityEngine.Random.Range(this._minAngle, this._maxAngle); }
    }
}
