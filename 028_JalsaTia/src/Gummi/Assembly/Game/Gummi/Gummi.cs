/*
 * Holds the scene-side state of one gummi: its model cell, drag coefficients, sounds, sprite and
 * the points of its UnityJellySprite. Start places the gummi from the model's X/Y through two
 * lookup tables and picks its sprite by flavor code. It then waits for the first physics step
 * where the jelly sprite has reference points, caches them and publishes true on
 * HasInitializedJellySprite. Draggable and Movement wait on that signal before wiring input. The
 * remaining members are queries and actions used by the Game manager: sorting order from the row,
 * the reject impulse, the kinematic rule and the next-drag-target check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AccessorUtility;
using GameObjectExtension;
using JellySpritesExtension;
using JalsaTia.Gummi.Manager;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Gummi.Assembly.Game.Gummi
{
    public class Gummi : UIBehaviour, ICircleCollider2DAccessor
    {
        /// <summary>
        /// Thresholds for IsNextDraggable: a candidate's centre must be below this y and farther
        /// than the x value from the dragged gummi.
        /// </summary>
        private const float NEXT_DRAGGABLE_POSITION_Y = 1f;
        private const float NEXT_DRAGGABLE_POSITION_X = 2.8025f;

        [SerializeField]
        private float dragDefault;
        /// <summary>
        /// Draggable switches JellySprite.m_Drag between these three serialized values during
        /// dragging, falling and contact.
        /// </summary>
        public float DragDefault { get { return dragDefault; } set { dragDefault = value; } }

        [SerializeField]
        private float dragDragging;
        public float DragDragging { get { return dragDragging; } set { dragDragging = value; } }
        
        [SerializeField]
        private float dragFalling;
        public float DragFalling { get { return dragFalling; } set { dragFalling = value; } }

        /// <summary>
        /// Must be set before Start, which indexes the position tables with X and Y and matches
        /// FlavorCode against GummiSpriteList.
        /// </summary>
        private Model.Gummi modelGummi;
        public Model.Gummi ModelGummi { get { return modelGummi; } set { modelGummi = value; } }

        [SerializeField]
        private AudioClip audioClipPickGummi;

        private AudioSource audioSourcePickGummi;
        /// <summary>
        /// The clip is reassigned on every get, so calling Play through this property plays the
        /// pick clip.
        /// </summary>
        public AudioSource AudioSourcePickGummi 
        { 
            get
            {
                if (this.audioSourcePickGummi == null)
                {
                    this.audioSourcePickGummi = this.gameObject.GetOrAddComponent<AudioSource>();
                }
                this.audioSourcePickGummi.clip = audioClipPickGummi;
                return audioSourcePickGummi;
            }
            set { audioSourcePickGummi = value; }
        }

        [SerializeField]
        private AudioClip audioClipRejectGummi;

        private AudioSource audioSourceRejectGummi;
        /// <summary>
        /// As with the pick source, the reject clip is set on every get before the source is
        /// returned.
        /// </summary>
        public AudioSource AudioSourceRejectGummi 
        {     
            get
            {
                if (this.audioSourceRejectGummi == null)
                {
                    this.audioSourceRejectGummi = this.gameObject.GetOrAddComponent<AudioSource>();
                }
                this.audioSourceRejectGummi.clip = audioClipRejectGummi;
                return audioSourceRejectGummi;
            }
            set { audioSourceRejectGummi = value; }
        }

        [SerializeField]
        private List<GummiSprite> gummiSpriteList;
        public List<GummiSprite> GummiSpriteList { get { return gummiSpriteList; } set { gummiSpriteList = value; } }

        private UnityJellySprite jellySprite;
        public UnityJellySprite JellySprite { get { return jellySprite; } private set { jellySprite = value; } }

        private JellySprite.ReferencePoint centralPoint;
        /// <summary>
        /// Filled once at initialization from the jelly sprite's central point.
        /// </summary>
        public JellySprite.ReferencePoint CentralPoint { get { return centralPoint; } set { centralPoint = value; } }
        private List<JellySprite.ReferencePoint> referencePointList;
        /// <summary>
        /// The jelly sprite's reference points minus the central one; Reject applies its impulse
        /// only to these.
        /// </summary>
        public List<JellySprite.ReferencePoint> ReferencePointList { get { return referencePointList; } set { referencePointList = value; } }

        private Draggable draggable;
        /// <summary>
        /// Looked up with GetComponent on first use and kept; Adhesion and Movement follow the same
        /// pattern.
        /// </summary>
        public Draggable Draggable { get { if (this.draggable == null) { this.draggable = gameObject.GetComponent<Draggable>(); } return draggable; } set { draggable = value; } }
        private Adhesion adhesion;
        public Adhesion Adhesion { get { if (this.adhesion == null) { this.adhesion = gameObject.GetComponent<Adhesion>(); } return adhesion; } set { adhesion = value; } }
        private GameObject tube;
        public GameObject Tube { get { return tube; } set { tube = value; } }
        private Movement movement;
        public Movement Movement { get { if (this.movement == null) { this.movement = gameObject.GetComponent<Movement>(); } return movement; } set { movement = value; } }

        private bool isRejected;
        public bool IsRejected { get { return isRejected; } set { isRejected = value; } }

        /// <summary>
        /// Indexed by ModelGummi.X (0 to 2) and ModelGummi.Y (0 to 3); the Y table's length also
        /// places the moving sorting order above every row.
        /// </summary>
        private static readonly float[] INITIAL_POSITION_X_LIST = { -3.545f, 2.05f, 7.655f };
        private static readonly float[] INITIAL_POSITION_Y_LIST = { -4.4f, -0.9f, 2.6f, 6.1f };
        
        [Serializable]
        public struct GummiSprite
        {
            public string FlavorCode;
            public Sprite Sprite;
        }

        private BehaviorSubject<bool> hasInitializedJellySprite;
        /// <summary>
        /// Created lazily, so a Draggable or Movement whose Start runs before this one's still
        /// subscribes to the same subject; being a BehaviorSubject, it replays the latest value to
        /// late subscribers.
        /// </summary>
        public BehaviorSubject<bool> HasInitializedJellySprite 
        {
            get
            {
                if (hasInitializedJellySprite == null) 
                {
                    hasInitializedJellySprite = new BehaviorSubject<bool>(false);
                }
                return hasInitializedJellySprite;
            }
            set { hasInitializedJellySprite = value; }
        }

        protected override void Start()
        {
            base.Start();
         
            // AddTo(this) ends both subscriptions with this component; activation toggles whether
            // the 2D body takes part in physics.
            Singleton<EventActivator>.Instance.OnActivateAsObservable()
                                                .Subscribe(_ =>
                                                {
                                                    GetComponent<Rigidbody2D>().simulated = true;
                                                })
                                                .AddTo(this);
            
            Singleton<EventActivator>.Instance.OnDeactivateAsObservable()
                                                .Subscribe(_ =>
                                                {
                                                    GetComponent<Rigidbody2D>().simulated = false;
                                                })
                                                .AddTo(this);

            // Publishes false, which the filter in OnInitializeJellySprite ignores.
            HasInitializedJellySprite.OnNext(false);
            
            // Model X = 1 and Y = 2 place the gummi at (2.05, 2.6, 0).
            transform.localPosition = new Vector3(INITIAL_POSITION_X_LIST[ModelGummi.X], INITIAL_POSITION_Y_LIST[ModelGummi.Y], 0);

            this.JellySprite = gameObject.GetComponent<UnityJellySprite>();
            // If no entry matches the flavor code, Find returns a default GummiSprite and the
            // sprite becomes null.
            this.JellySprite.m_Sprite = GummiSpriteList.Find(x => x.FlavorCode == ModelGummi.FlavorCode).Sprite;
            
            // First() makes this run on the first physics step where the jelly sprite has
            // reference points.
            this.FixedUpdateAsObservable()
                .Where(_ => JellySprite.ReferencePoints != null && JellySprite.ReferencePoints.Count > 0)
                .First()
                .Subscribe(_ =>
                {
                    this.CentralPoint = this.JellySprite.CentralPoint;
                    this.ReferencePointList = new List<JellySprite.ReferencePoint>();
                    foreach (var point in this.JellySprite.m_ReferencePoints)
                    {
                        // The component is removed from every point, the central one included,
                        // since the check for the central point comes after Destroy.
                        Destroy(point.GameObject.GetComponent<JellySpriteReferencePoint>());
                        if (this.centralPoint == point)
                        {
                            continue;
                        }
                        this.ReferencePointList.Add(point);
                    }
                    SetSortingOrder();

                    // Published last, so subscribers see CentralPoint, ReferencePointList and the
                    // sorting order already set.
                    this.HasInitializedJellySprite.OnNext(true);
                });

            // Once initialization is signalled, each pointer down while this gummi is on top plays
            // the pick sound.
            this.OnInitializeJellySprite()
                .SelectMany(_ => this.OnPointerDownAsObservable())
                .Where(_ => this.Adhesion.IsTop)
                .Subscribe(_ =>
                {
                    AudioSourcePickGummi.Play();
                });
        }

        public IObservable<Unit> OnInitializeJellySprite()
        {
            return HasInitializedJellySprite.Where(x => x).AsUnitObservable();
        }

        /// <summary>
        /// Clears the reject flag, stores the new cell and has the Game manager recompute sorting
        /// orders.
        /// </summary>
        public void Moved(int x, int y)
        {
            this.IsRejected = false;
            this.ModelGummi.X = x;
            this.ModelGummi.Y = y;
            Singleton<Manager.Game>.Instance.CalculateSortingOrder();
        }

        public void SetSortingOrder()
        {
            // Sorting order equals the row, so higher rows draw over lower ones.
            SetSortingOrder(this.ModelGummi.Y);
        }

        public void SetSortingOrder(int sortingOrder)
        {
            this.GetComponent<MeshRenderer>().sortingOrder = sortingOrder;
        }

        /// <summary>
        /// Places moving gummis above all rows: 4 rows + 1 + the moving count, so the first drag
        /// gets 5 and one begun with two already moving gets 7.
        /// </summary>
        public void SetSortingOrderForMoving()
        {
            // offset of ordinary y.
            SetSortingOrder(INITIAL_POSITION_Y_LIST.Length + 1 + Singleton<Manager.Game>.Instance.MovingGummiList.Count);
        }

        /// <summary>
        /// Pushes the gummi up and away from column fromX. A diffX of 0 or ±1 gives (±0.5, 1.2) and
        /// anything larger gives (±1, 1.8), both scaled by |gravity.y|. For X = 2 and fromX = 0,
        /// the push is (1, 1.8, 0) × |g|. A diffX of 0 pushes left. After 500 ms, movement
        /// detection starts, so the Game manager hears once the gummi settles.
        /// </summary>
        public void Reject(int fromX)
        {
            this.IsRejected = true;

            var diffX = this.ModelGummi.X - fromX;
            Vector3 rejectForce;
            switch (Mathf.Abs(diffX))
            {
                case 0:
                case 1:
                    rejectForce = diffX > 0 ? new Vector3(0.5f, 1.2f, 0) : new Vector3(-0.5f, 1.2f, 0);
                    break;
                case 2:
                default:
                    rejectForce = diffX > 0 ? new Vector3(1f, 1.8f, 0) : new Vector3(-1f, 1.8f, 0);
                    break;
            }
            var addForce = rejectForce * Mathf.Abs(Physics.gravity.y * 1f);

            foreach (var point in this.referencePointList)
            {
                point.Body3D.AddForce(addForce, ForceMode.VelocityChange);
            }

            AudioSourceRejectGummi.Play();

            Observable.Timer(TimeSpan.FromMilliseconds(500))
                .Take(1)
                .Subscribe(_ =>
                {
                    this.Movement.RegisterMovementDetection();
                });
        }

        /// <summary>
        /// A top gummi and the dragging gummi itself are never kinematic. With no dragging gummi,
        /// every non-top gummi is.
        /// </summary>
        public bool IsKinematical(Gummi draggingGummi = null)
        {
            if (this.Adhesion.IsTop)
            {
                return false;
            }
            if (draggingGummi == null)
            {
                return true;
            }
            if (this == draggingGummi)
            {
                return false;
            }
            if (draggingGummi.ModelGummi.X == this.ModelGummi.X && draggingGummi.ModelGummi.Y - 1 == this.ModelGummi.Y)
            {
                // Do not kinematical the gummi under dragging gummi.
                // Dragging gummi use Gravity, but the gummi is kinematic, so they are contradiction.
                return false;
            }

            return true;
        }

        /// <summary>
        /// True only when this gummi is not being dragged or rejected, its centre is more than
        /// NEXT_DRAGGABLE_POSITION_X from the dragged gummi horizontally, and it is below y = 1.
        /// </summary>
        public bool IsNextDraggable(Gummi dragGummi)
        {
            if (this.Draggable.IsDragging())
            {
                return false;
            }

            if (this.IsRejected)
            {
                return false;
            }
            
            if (!IsNextDraggablePostionX(dragGummi))
            {
                return false;
            }

            if (!IsNextDraggablePostionY())
            {
                return false;
            }

            return true;
        }

        private bool IsNextDraggablePostionX(Gummi dragGummi)
        {
            var upperLimit = this.CentralPoint.Body3D.position.x + NEXT_DRAGGABLE_POSITION_X;
            var lowerLimit = this.CentralPoint.Body3D.position.x - NEXT_DRAGGABLE_POSITION_X;
            // Both limits are strict: with this gummi at x = 0, the dragged gummi must be beyond
            // ±2.8025, not on it.
            return (dragGummi.CentralPoint.Body3D.position.x > upperLimit || dragGummi.CentralPoint.Body3D.position.x < lowerLimit);
        }

        private bool IsNextDraggablePostionY()
        {   
            return NEXT_DRAGGABLE_POSITION_Y > this.JellySprite.CentralPoint.Body3D.position.y;
        }
    }
}
