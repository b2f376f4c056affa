/*
 * Drives one swimming sea creature in the fishing scene and its reaction when tapped and caught.
 * Start reads the injected model, places the object off to one side (or at a random point in the
 * middle for shellfish) and begins a swim. It then wires a tap handler and presenter events for
 * the net appearing, a correct catch, the end of the catch timeline and a wrong catch. Swims are
 * either UniRx tweens held in Disposable or Timeline playback for shellfish. Every path ends by
 * removing the model from the presenter and destroying the object, whether the creature swims off
 * screen, its show timeline ends untapped, or its catch timeline finishes.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;
using UnityModule;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Elnotra.Domain.Enumerates;
using JalsaTia.Elnotra.Domain.Model;
using JalsaTia.Elnotra.Utility;
using AudioSource = UnityEngine.AudioSource;
using TimelineName = JalsaTia.Elnotra.Domain.Enumerates.TimelineName;

namespace JalsaTia.Elnotra.Presentation.View.Fishing
{
    /// <summary>
    /// Inject must be called before Start, because Start and every swim method read
    /// SwimmingFishModel without a null check.
    /// </summary>
    public class Fish : UIBehaviour, IInjectableView<ISwimmingFishModel>, IButtonView
    {
        private enum SwimZoneType
        {
            A,
            B,
            C
        }

        /// <summary>
        /// Types treated as shellfish: they stay in place, animate through Timeline and use the
        /// child object's collider and position.
        /// </summary>
        private static readonly List<FishType> SHELLFISH_TYPE = new List<FishType>()
        {
            FishType.ArkShell,
            FishType.Scallop,
            FishType.SurfClam
        };

        /// <summary>
        /// Per-type catch timeline; a FishType without an entry makes the correct-catch handler
        /// throw KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<FishType, TimelineName.Fishing> SHOW_CATCH_TIMELINE = new Dictionary<FishType, TimelineName.Fishing>()
        {
            { FishType.Tuna,      TimelineName.Fishing.ShowCatch_Fish_Tuna },
            { FishType.Salmon,    TimelineName.Fishing.ShowCatch_Fish_Salmon },
            { FishType.Mackerel,  TimelineName.Fishing.ShowCatch_Fish_Mackerel },
            { FishType.Sardines,  TimelineName.Fishing.ShowCatch_Fish_Sardines },
            { FishType.SeaBream,  TimelineName.Fishing.ShowCatch_Fish_SeaBream },
            { FishType.Yellowtail,TimelineName.Fishing.ShowCatch_Fish_Yellowtail },
            { FishType.SeaEel,    TimelineName.Fishing.ShowCatch_Fish_SeaEel },
            { FishType.Shrimp,    TimelineName.Fishing.ShowCatch_Fish_Shrimp },
            { FishType.Squid,     TimelineName.Fishing.ShowCatch_Fish_Squid },
            { FishType.SalmonRoe, TimelineName.Fishing.ShowCatch_Fish_SalmonRoe },
            { FishType.Scallop,   TimelineName.Fishing.ShowCatch_Fish_Scallop },
            { FishType.ArkShell,  TimelineName.Fishing.ShowCatch_Fish_ArkShell },
            { FishType.SurfClam,  TimelineName.Fishing.ShowCatch_Fish_SurfClam },
            { FishType.Octpus,    TimelineName.Fishing.ShowCatch_Fish_Octpus },
        };

        /// <summary>
        /// Timeline that makes a shellfish appear; its graph stopping is what removes an untapped
        /// shellfish.
        /// </summary>
        private static readonly Dictionary<FishType, TimelineName.Fishing> SHOW_SHELLFISH_TIMELINE = new Dictionary<FishType, TimelineName.Fishing>()
        {
            { FishType.Scallop,   TimelineName.Fishing.ShowShellfish_ShowScallop },
            { FishType.ArkShell,  TimelineName.Fishing.ShowShellfish_ShowArkShell },
            { FishType.SurfClam,  TimelineName.Fishing.ShowShellfish_ShowSurfClam },
        };

        /// <summary>
        /// Timeline whose "Show" track drives the shellfish child Animator; stopping it is how a
        /// shellfish's swim is halted.
        /// </summary>
        private static readonly Dictionary<FishType, TimelineName.Fishing> SWIM_SHELLFISH_TIMELINE = new Dictionary<FishType, TimelineName.Fishing>()
        {
            { FishType.Scallop,   TimelineName.Fishing.ShowShellfish_ShowScallop_SwimScallop },
            { FishType.ArkShell,  TimelineName.Fishing.ShowShellfish_ShowArkShell_SwimArkShell },
            { FishType.SurfClam,  TimelineName.Fishing.ShowShellfish_ShowSurfClam_SwimSurfClam },
        };

        /// <summary>
        /// Vertical band per type, used only for non-shellfish start positions; every non-shellfish
        /// FishType needs an entry or InitializeTransform throws.
        /// </summary>
        private static readonly Dictionary<FishType, SwimZoneType> SWIM_ZONE_TYPE = new Dictionary<FishType, SwimZoneType>()
        {
            { FishType.Tuna,      SwimZoneType.A },
            { FishType.Salmon,    SwimZoneType.A },
            { FishType.Mackerel,  SwimZoneType.A },
            { FishType.Sardines,  SwimZoneType.A },
            { FishType.SeaBream,  SwimZoneType.A },
            { FishType.Yellowtail,SwimZoneType.A },
            { FishType.SeaEel,    SwimZoneType.B },
            { FishType.Shrimp,    SwimZoneType.B },
            { FishType.Squid,     SwimZoneType.A },
            { FishType.SalmonRoe, SwimZoneType.A },
            { FishType.Scallop,   SwimZoneType.C },
            { FishType.ArkShell,  SwimZoneType.C },
            { FishType.SurfClam,  SwimZoneType.C },
            { FishType.Octpus,    SwimZoneType.A },
        };

        /// <summary>
        /// Each pair is {min, max} local y passed to Random.Range, e.g. zone B spawns between -500
        /// and -200.
        /// </summary>
        private static readonly Dictionary<SwimZoneType, float[]> SWIM_POSITION_Y = new Dictionary<SwimZoneType, float[]>()
        {
            { SwimZoneType.A, new float[2] { -200, 450 } },
            { SwimZoneType.B, new float[2] { -500, -200 } },
            { SwimZoneType.C, new float[2] { -600, -500 } },
        };

        private const string SORTING_LAYER_4 = "+4";

        private const string TRIGGER_NAME_INCORRECT = "Incorrect";

        /// <summary>
        /// Shellfish spawn at a random local x between -800 and 800.
        /// </summary>
        private const float SHELLFISH_RANDOM_RANGE_X = 800f;

        /// <summary>
        /// Distance of one straight swim; from a start at ±1750 it carries the fish to the opposite
        /// ±1750.
        /// </summary>
        private const float FISH_RANDOM_RANGE_X = 3500f;

        /// <summary>
        /// Speed multiplier for a squid or octopus fleeing a wrong tap, twice the ordinary fish
        /// value.
        /// </summary>
        private const float MOLLUSK_ESCAPE_MULTIPLY_VALUE = 20f;

        private const float FISH_ESCAPE_MULTIPLY_VALUE = 10f;

        /// <summary>
        /// Octopus and squid are removed once |x| exceeds this; it is larger than the 1750 start
        /// offset, so a freshly spawned one is not removed after its first cycle.
        /// </summary>
        private const float THRESHOLD_FISHABLE_SCREEN = 1800f;

        [SerializeField]
        private UnityEngine.GameObject prefabChild = null;

        [SerializeField]
        private AudioClip fishNameVoice = null;

        [SerializeField]
        private AudioClip incorrectSE = null;

        private UnityEngine.GameObject PrefabChild => this.prefabChild;

        private AudioClip FishNameVoice => this.fishNameVoice;

        private AudioClip IncorrectSE => this.incorrectSE;

        private AudioSource AudioSource { get; set; }

        private UnityEngine.Collider2D Collider2D { get; set; }

        /// <summary>
        /// Set by the first tap; guards the wrong-catch handler and stops SwimShellfish from
        /// destroying a tapped shellfish.
        /// </summary>
        private bool Clicked { get; set; }

        /// <summary>
        /// Current tween swim subscription; never assigned for shellfish, so shellfish code paths
        /// stop a timeline instead of disposing this.
        /// </summary>
        private System.IDisposable Disposable { get; set; }

        private ISwimmingFishModel SwimmingFishModel { get; set; }

        public void Inject(ISwimmingFishModel model)
        {
            this.SwimmingFishModel = model;
        }

        protected override void Start()
        {
            base.Start();

            // Both values are read by the event handlers below, so they are fetched before
            // anything subscribes.
            this.AudioSource = this.GetComponent<AudioSource>();
            this.Collider2D = this.GetCollider2D();

            // FishingViewで有効/無効の制御をすると、釣り終わりにたくさんの魚がいた場合に
            // （バリデーションで）たくさんのエラーでゲームがストップしてしまうので、Collider2Dを無効にする形にしました。
            UnityModule.Singleton<EventActivator>.Instance.OnActivateAsObservable()
                            .Subscribe(_ => this.Collider2D.enabled = true)
                            .AddTo(this);

            UnityModule.Singleton<EventActivator>.Instance.OnDeactivateAsObservable()
                            .Subscribe(_ => this.Collider2D.enabled = false)
                            .AddTo(this);

            // Placement must come before SwimFish, since the swim methods capture the current
            // localPosition as their origin.
            this.InitializeTransform();

            this.SwimFish();

            // Take(1) ensures only the first tap on this creature reports a catch attempt.
            this.OnPointerDownAsObservable() // お魚をタップしたらイベント再生
                .Take(1)
                .Subscribe(_ => 
                {
                    this.Clicked = true;
                    // The shared catch timelines are rebuilt and the catch-fish director hidden
                    // before the presenter is notified, so it starts from a clean graph.
                    this.GetPresenter().GetPlayableDirector(TimelineName.Fishing.ShowCatch_ShowCatchFish).RebuildGraph();
                    this.GetPresenter().GetPlayableDirector(TimelineName.Fishing.ShowCatch_ShowCatchFish).gameObject.SetActive(false);
                    this.GetPresenter().GetPlayableDirector(TimelineName.Fishing.ShowCatch).RebuildGraph();
                    // Shellfish report the child's world position because the child is what the
                    // timeline animates, while the root stays where it spawned.
                    this.GetPresenter().OnPointerDownFish(this.SwimmingFishModel.FishType, this.IsShellfishType() ? this.PrefabChild.transform.position : this.transform.position);
                })
                .AddTo(this);

            this.GetPresenter().OnShownNetAsObservable(this.SwimmingFishModel.FishType)
                .Subscribe(_ =>
                {
                    // Ducks presenter volume to 0.1 so the name voice stands out; the end-of-catch
                    // handler restores it to 1.
                    this.GetPresenter().SetVolume(0.1f);
                    this.AudioSource.PlayOneShot(this.FishNameVoice);
                    // Moving every sprite mesh, inactive ones included, to layer "+4" draws the
                    // creature above the other fish.
                    this.PrefabChild.GetComponentsInChildren<Anima2D.SpriteMeshInstance>(true).ToList().ForEach(x => { x.sortingLayerName = SORTING_LAYER_4; });
                    // Pulls the creature to the parent's origin over 0.5 seconds, easing out.
                    ObservableTween.Tween(this.transform.localPosition, Vector3.zero, 0.5f, ObservableTween.EaseType.OutExponential)
                        .Subscribe(localPosition =>
                        {
                            this.transform.localPosition = localPosition;
                        })
                        .AddTo(this);
                })
                .AddTo(this);

            this.GetPresenter().OnCaughtCorrectFishAsObservable(this.SwimmingFishModel.FishType)
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTapFish("fishing",
                                                               "fish_correct",
                                                                this.SwimmingFishModel.FishType.ToString());

                    // Deactivating the activator disables every fish collider through the Start
                    // subscriptions, so nothing else can be tapped during the catch.
                    Singleton<EventActivator>.Instance.Deactivate();

                    if (this.IsShellfishType()) // 二枚貝のタイプならば、泳ぐアニメーションを停止する
                    {
                        // For a non-shellfish, disposing Disposable instead cancels the tween
                        // without running its completion handler, so the fish is not destroyed
                        // mid-catch.
                        this.GetPresenter().GetPlayableDirector(SWIM_SHELLFISH_TIMELINE[this.SwimmingFishModel.FishType]).Stop();
                        // Binds this type's catch timeline object as "Fish" in the shared catch
                        // timeline and the child Animator to that timeline's "BounceShow" track,
                        // so the shared sequence shows this creature.
                        this.GetPresenter().SetReferenceValueByPlayableAssetName(TimelineName.Fishing.ShowCatch_ShowCatchFish, "Fish", this.GetPresenter().GetPlayableDirector(SHOW_CATCH_TIMELINE[this.SwimmingFishModel.FishType]).gameObject);
                        this.GetPresenter().SetGenericBindingByPlayableAssetName(SHOW_CATCH_TIMELINE[this.SwimmingFishModel.FishType], "BounceShow", this.PrefabChild.GetComponent<Animator>());
                    }
                    else
                    {
                        this.Disposable.Dispose(); // 泳ぐアニメーションを停止する
                        this.GetPresenter().SetReferenceValueByPlayableAssetName(TimelineName.Fishing.ShowCatch_ShowCatchFish, "Fish", this.GetPresenter().GetPlayableDirector(SHOW_CATCH_TIMELINE[this.SwimmingFishModel.FishType]).gameObject);
                        this.GetPresenter().SetGenericBindingByPlayableAssetName(SHOW_CATCH_TIMELINE[this.SwimmingFishModel.FishType], "BounceShow", this.PrefabChild.GetComponent<Animator>());
                    }
                })
                .AddTo(this);

            this.GetPresenter().OnEndShowCatchTimelineAsObservable(this.SwimmingFishModel.FishType)
                .Subscribe(_ =>
                {
                    // Undoes the 0.1 volume set when the net appeared.
                    this.GetPresenter().SetVolume(1f);
                    // If targets remain, the activator is re-enabled so colliders work again;
                    // otherwise the finish timeline plays and colliders stay off.
                    if (this.GetPresenter().CaughtAllFishingTargets())
                    {
                        FirebaseAnalytics.Instance.LogEventTime("fishing",
                                                                this.GetPresenter().GetPlayTime());
                        
                        this.GetPresenter().GetPlayableDirector(TimelineName.Fishing.ShowFinish).Play();
                    }
                    else
                    {
                        Singleton<EventActivator>.Instance.Activate();
                    }
                    // Runs in both branches, so a caught creature is always removed from the
                    // presenter's list and destroyed.
                    this.GetPresenter().RemoveSwimmingFish(this.SwimmingFishModel);
                    Destroy(this.gameObject);
                })
                .AddTo(this);
            
            // The event is keyed only by FishType, so the Clicked filter limits the reaction to an
            // instance that was actually tapped.
            this.GetPresenter().OnCaughtIncorrectFishAsObservable(this.SwimmingFishModel.FishType)
                .Where(_ => this.Clicked)
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTapFish("fishing", 
                                                               "fish_incorrect", 
                                                               this.SwimmingFishModel.FishType.ToString());

                    this.AudioSource.PlayOneShot(this.IncorrectSE);

                    switch (this.SwimmingFishModel.FishType)
                    {
                        // Squid and octopus stop their stepping swim and leave in a straight line
                        // at 20 times model speed. Example: speed 500 gives 10000, so the
                        // 3500-unit run takes 0.35 seconds.
                        case FishType.Squid:
                        case FishType.Octpus:
                            this.Disposable.Dispose(); // 泳ぐアニメーションを停止する
                            this.SwimFish(this.SwimmingFishModel.SwimmingSpeed * MOLLUSK_ESCAPE_MULTIPLY_VALUE);
                            break;
                        case FishType.Scallop:
                        case FishType.ArkShell:
                        case FishType.SurfClam:
                            // A shellfish stops its swim timeline and plays the Animator's
                            // "Incorrect" trigger; its object is not destroyed here.
                            this.GetPresenter().GetPlayableDirector(SWIM_SHELLFISH_TIMELINE[this.SwimmingFishModel.FishType]).Stop();
                            this.PrefabChild.GetComponent<Animator>().SetTrigger(TRIGGER_NAME_INCORRECT);
                            break;
                        default:
                            // 素早く登場から退場
                            this.Disposable.Dispose(); // 泳ぐアニメーションを停止する
                            // Other fish restart the straight swim from their current x at 10
                            // times speed, covering another 3500 units before the completion
                            // handler destroys them.
                            this.SwimFish(this.SwimmingFishModel.SwimmingSpeed * FISH_ESCAPE_MULTIPLY_VALUE);
                            break;
                    }
                })
                .AddTo(this);
        }

        private void InitializeTransform()
        {
            // 貝の場合、移動しないで真ん中に現れるようにする
            if (SHELLFISH_TYPE.Contains(this.SwimmingFishModel.FishType))
            {
                // Shellfish keep y 0 and their scale; only x is randomised.
                this.transform.localPosition = new Vector3(UnityEngine.Random.Range(-SHELLFISH_RANDOM_RANGE_X, SHELLFISH_RANDOM_RANGE_X), 0, 0);
            }
            else
            {
                // Start x is ±1750 depending on SwimLeftDirection, and y is drawn from the type's
                // zone band.
                this.transform.localPosition = new Vector3(this.SwimLeftDirection() ? 1750 : -1750, // スタート位置はスクロールビュー外の場所にする
                UnityEngine.Random.Range(SWIM_POSITION_Y[SWIM_ZONE_TYPE[this.SwimmingFishModel.FishType]][0], SWIM_POSITION_Y[SWIM_ZONE_TYPE[this.SwimmingFishModel.FishType]][1]),
                0);

                // Flips the sprite horizontally by direction: raw value 0 keeps scale 1, any other
                // value mirrors it with -1.
                this.transform.localScale = new Vector3((int)this.SwimmingFishModel.SwimmingDirection == 0 ? 1 : -1, 1, 1);
            }
        }

        private void SwimFish()
        {
            // Chooses the swim style: stepping for octopus and squid, timeline for shellfish, and
            // a straight tween at model speed for the rest.
            switch (this.SwimmingFishModel.FishType)
            {
                case FishType.Octpus:
                    this.SwimOctopus();
                    break;
                case FishType.Squid:
                    this.SwimSquid();
                    break;
                case FishType.Scallop:
                case FishType.ArkShell:
                case FishType.SurfClam:
                    this.SwimShellfish();
                    break;
                default:
                    this.SwimFish(this.SwimmingFishModel.SwimmingSpeed);
                    break;
            }
        }

        /// <summary>
        /// 登場→退場タイムのアニメーションを再生
        /// </summary>
        private void SwimOctopus()
        {
            // Each cycle moves by a fixed offset from currentPosition, which Finally advances, so
            // successive cycles chain into steady progress.
            Vector2 currentPosition = this.transform.localPosition;
            // Direction 0 gives directionX 1, and the negative tween offsets then carry the
            // octopus toward negative x.
            float directionX = (int)this.SwimmingFishModel.SwimmingDirection == 0 ? 1f : -1f;
            float directionY = 1f;

            // One cycle is two linear legs, 1 second to (-140, 50) and 0.9 seconds to (-520, 100).
            // The net step is 520 along x and 100 along y, signed by directionY.
            this.Disposable = Observable.Concat(
                    ObservableTween.Tween(new Vector2(0, 0), new Vector2(-140f, 50f), 1f, ObservableTween.EaseType.Linear),
                    ObservableTween.Tween(new Vector2(-140f, 50f), new Vector2(-520f, 100f), 0.9f, ObservableTween.EaseType.Linear))
                .Finally(() => 
                {
                    // Finally runs when a cycle completes, before Repeat resubscribes. It rebases
                    // the origin and picks a new random vertical sign, so the first cycle always
                    // rises and later ones go up or down at random.
                    currentPosition = this.transform.localPosition;
                    directionY = UnityEngine.Random.Range(0, 2) == 0 ? 1f : -1f;

                    // Example: from x 1750 stepping 520 per cycle, x reaches -1890 after seven
                    // cycles (about 13.3 seconds), which passes -1800 and triggers removal.
                    if (this.transform.localPosition.x < -THRESHOLD_FISHABLE_SCREEN || THRESHOLD_FISHABLE_SCREEN < this.transform.localPosition.x)
                    {
                        // 画面外に行ったらDisposeしてGameObjerctを破壊する
                        this.Disposable.Dispose();
                        this.GetPresenter().RemoveSwimmingFish(this.SwimmingFishModel);
                        Destroy(this.gameObject);
                    }
                })
                .Repeat()
                .Subscribe(position =>
                {
                    // Adds the tweened offset to the origin captured for this cycle, keeping z
                    // unchanged.
                    this.transform.localPosition = new Vector3(currentPosition.x + position.x * directionX,
                                                               currentPosition.y + position.y * directionY,
                                                               this.transform.localPosition.z);
                }).AddTo(this);
        }

        /// <summary>
        /// 登場→退場タイムのアニメーションを再生
        /// </summary>
        private void SwimSquid()
        {
            // Same stepping scheme as the octopus but on x only; y is never changed.
            float currentPositionX = this.transform.localPosition.x;
            float directionX = (int)this.SwimmingFishModel.SwimmingDirection == 0 ? 1f : -1f;

            this.Disposable = Observable.Concat(
                    ObservableTween.Tween(0f, -140f, 1f, ObservableTween.EaseType.Linear),
                    ObservableTween.Tween(-140f, -520f, 0.9f, ObservableTween.EaseType.Linear))
                .Finally(() => 
                {
                    // Rebases x at each cycle end so the next 520-unit step starts where this one
                    // stopped.
                    currentPositionX = this.transform.localPosition.x;

                    // Removal rule and numbers match the octopus: about seven steps from ±1750
                    // pass ±1800.
                    if (this.transform.localPosition.x < -THRESHOLD_FISHABLE_SCREEN || THRESHOLD_FISHABLE_SCREEN < this.transform.localPosition.x)
                    {
                        // 画面外に行ったらDisposeしてGameObjerctを破壊する
                        this.Disposable.Dispose();
                        this.GetPresenter().RemoveSwimmingFish(this.SwimmingFishModel);
                        Destroy(this.gameObject);
                    }
                })
                .Repeat()
                .Subscribe(positionX =>
                {
                    this.transform.localPosition = new Vector3(currentPositionX + positionX * directionX, this.transform.localPosition.y, this.transform.localPosition.z);
                }).AddTo(this);
        }

        /// <summary>
        /// 貝の場合、グレーの枠の外側を泳いでいく
        /// </summary>
        private void SwimShellfish()
        {
            // The child Animator must be bound to the swim timeline's "Show" track before the show
            // timeline plays.
            this.GetPresenter().SetGenericBindingByPlayableAssetName(SWIM_SHELLFISH_TIMELINE[this.SwimmingFishModel.FishType], "Show", this.PrefabChild.GetComponent<Animator>());
            this.GetPresenter().GetPlayableDirector(SHOW_SHELLFISH_TIMELINE[this.SwimmingFishModel.FishType]).Play();

            // Stopping the show graph marks the end of the shellfish's time on screen, so an
            // untapped shellfish is removed then.
            this.GetPresenter().GetPlayableDirector(SHOW_SHELLFISH_TIMELINE[this.SwimmingFishModel.FishType])
                                .OnGraphStopAsObservable()
                                .Subscribe(_ =>
                                {
                                    // タップ状態の場合、SwimFishModelを削除せずに捕まえれた状態にすることで、
                                    // OnCaughtCorrectFishAsObservable()ならOnEndShowCatchTimelineAsObservable()で
                                    // 捕まえれた状態を判定し、OnCaughtIncorrectFishAsObservable()なら画面外に消えたときに正しい判定する。
                                    if (this.Clicked)
                                    {
                                        return;
                                    }

                                    this.GetPresenter().RemoveSwimmingFish(this.SwimmingFishModel);

                                    Destroy(this.gameObject);
                                })
                                .AddTo(this);
        }

        private void SwimFish(float speed)
        {
            // The origin is captured once, so a restart for escape continues from wherever the
            // fish currently is.
            float currentPositionX = this.transform.localPosition.x;
            // This direction mapping is the reverse of the octopus and squid one because the
            // offset here runs positive (0 to 3500).
            float directionX = (int)this.SwimmingFishModel.SwimmingDirection == 0 ? -1f : 1f;

            // 直線移動している
            this.Disposable = ObservableTween.Tween(0f, FISH_RANDOM_RANGE_X, FISH_RANDOM_RANGE_X / speed, ObservableTween.EaseType.Linear)
                                         .Subscribe(positionX =>
                                         {
                                             this.transform.localPosition = new Vector3(currentPositionX + positionX * directionX, 
                                                                                        this.transform.localPosition.y, 
                                                                                        this.transform.localPosition.z);
                                         }, () => 
                                         {
                                             // Runs only if the tween finishes; disposing
                                             // Disposable first skips it.
                                             this.GetPresenter().RemoveSwimmingFish(this.SwimmingFishModel);
                                             Destroy(this.gameObject);
                                         }).AddTo(this);
        }

        private bool IsShellfishType()
        {
            // Same membership test as in InitializeTransform; it decides the collider, the
            // reported tap position and the catch handling.
            return SHELLFISH_TYPE.Contains(this.SwimmingFishModel.FishType);
        }

        private bool SwimLeftDirection()
        {
            // Compares against the enum member, unlike the swim methods, which test the raw value
            // 0.
            return this.SwimmingFishModel.SwimmingDirection == SwimmingDirection.Left;
        }

        /// <summary>
        /// Shellfish use the child's collider because the child is the visible, animated part; the
        /// Start subscriptions toggle whichever collider is returned here.
        /// </summary>
        private UnityEngine.Collider2D GetCollider2D()
        {
            if (this.IsShellfishType())
            {
                return this.PrefabChild.GetComponent<UnityEngine.Collider2D>();
            }
            else
            {
                return this.GetComponent<UnityEngine.Collider2D>();
            }
        }
    }
}
