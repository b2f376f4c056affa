/*
 * Container is a Panel that always parents itself under "Root/Canvas", creating a root panel when
 * none is found. It also keeps, per resource type, a list of resource names it must wait for.
 * Prepare queues its steps in this order: add a canvas group once the closest panel has a canvas,
 * copy that canvas's size, subscribe to loader events for each listed resource, then check that
 * every listed type is ready. Names must be registered through the AddPrepare methods before the
 * subscription step runs, because only names present at that moment get a failure handler. Graphic
 * is an abstract Rect with a color and a CanvasRenderer; without a canvas group it writes alpha
 * into its color.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UniRx;

using ZennoVik;
using ZennoVik.Libraries;
using ZennoVik.Utilities;

using UnityEngine;
using UnityEngine.UI;
using Application = UnityEngine.Application;

namespace ZennoVik.Assemblies.Core
{
    public class Container : ZennoVik.Assemblies.Core.Panel
    {
        /// <summary>
        /// Created lazily by the getter; a list may hold the same name twice because
        /// AddPrepareResource does not check.
        /// </summary>
        private Dictionary<ResourceInformation.ResourceType, List<string>> _prepareResourceListMap = null;

        public Container() { }

        public Dictionary<ResourceInformation.ResourceType, List<string>> prepareResourceListMap
        {
            get
            {
                if(null == _prepareResourceListMap) {
                    _prepareResourceListMap = new Dictionary<ResourceInformation.ResourceType, List<string>>();
                }
                return _prepareResourceListMap;
            }
            set
            {
                if(_prepareResourceListMap != value) {
                    _prepareResourceListMap = value;
                }
            }
        }

        /// <summary>
        /// After base teardown, asks the loader to unload unused resources, then clears the three
        /// prepare delegate lists and sets them to null.
        /// </summary>
        public override void OnDestroy()
        {
            base.OnDestroy();
            if (null != ResourceLoader.instance) {
                ResourceLoader.instance.UnloadUnusedResources();
            }
            onPrepareDelegateList.Clear();
            onPrepareDelegateList = null;
            onBeforePrepareDelegateList.Clear();
            onBeforePrepareDelegateList = null;
            onAfterPrepareDelegateList.Clear();
            onAfterPrepareDelegateList = null;
        }

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() => {
                // Reports not ready until a closest panel with a canvas exists.
                if (null == closestPanel || null == closestPanel.canvas) {
                    return false;
                }
                AddCanvasGroup(interactable: true, blocksRaycasts: true, ignoreParentGroups: false);
                return true;
            });
            onPrepareDelegateList.Add(() => {
                if (null == rect) {
                    return false;
                }
                if (null == uCanvasGroup) {
                    return false;
                }
                // The container takes the sizeDelta of the canvas's RectTransform as its size.
                size = closestPanel.canvas.gameObject.GetComponent<RectTransform>().sizeDelta;
                return true;
            });

            // The loader event subscriptions are made in every build; failures are only logged in debug builds.
            {
                onPrepareDelegateList.Add(() => {
                    // ToList takes a snapshot of the entries; a failure handler later removes
                    // names from the inner lists, not from the dictionary.
                    prepareResourceListMap.ToList().ForEach(x1 => {
                        x1.Value.ForEach(x2 => {
                            // The start and finish subscriptions have empty handlers; only the
                            // failure subscription acts.
                            ResourceLoader.instance.OnPrepareStartAsObservable(resourceType: x1.Key, resourceName: x2)
                                .Subscribe(_ => {
                                });
                            ResourceLoader.instance.OnPrepareFinishAsObservable(resourceType: x1.Key, resourceName: x2)
                                .Subscribe(_ => {
                                });
                            ResourceLoader.instance.OnPrepareFailureAsObservable(resourceType: x1.Key, resourceName: x2)
                                .Subscribe(x =>
                                {
                                    if (Debug.isDebugBuild) {
                                        Debug.LogErrorFormat("Failure to prepare resource: [ ResourceType: {0}, ResourceName: {1} ]", x.resourceType.ToString(), x.baseName);
                                    }
                                    // A resource that failed to load is dropped from its list, so
                                    // the readiness check below no longer waits for it.
                                    if (prepareResourceListMap.ContainsKey(x.resourceType) && prepareResourceListMap[x.resourceType].Contains(x.name)) {
                                        prepareResourceListMap[x.resourceType].Remove(x.name);
                                    }
                                });
                        });
                    });
                    return true;
                });
            }

            onPrepareDelegateList.Add(() => {
                bool isReadySpriteSheets = true;
                bool isReadyRawImages = true;
                bool isReadyAudioItems = true;
                bool isReadyAnimes = true;
                // An empty map leaves every flag true, so a container with no registered resources
                // is ready at once. A type whose list is empty, for example after every entry
                // failed and was removed, also counts as ready.
                if (0 < prepareResourceListMap.Count) {
                    if (prepareResourceListMap.ContainsKey(ResourceInformation.ResourceType.SpriteSheet) && 0 < prepareResourceListMap[ResourceInformation.ResourceType.SpriteSheet].Count) {
                        isReadySpriteSheets = ResourceLoader.instance.IsReadySpriteSheets(prepareResourceListMap[ResourceInformation.ResourceType.SpriteSheet]);
                    }
                    if (prepareResourceListMap.ContainsKey(ResourceInformation.ResourceType.RawImage) && 0 < prepareResourceListMap[ResourceInformation.ResourceType.RawImage].Count) {
                        isReadyRawImages = ResourceLoader.instance.IsReadyRawImages(prepareResourceListMap[ResourceInformation.ResourceType.RawImage]);
                    }
                    if (prepareResourceListMap.ContainsKey(ResourceInformation.ResourceType.AudioItem) && 0 < prepareResourceListMap[ResourceInformation.ResourceType.AudioItem].Count) {
                        isReadyAudioItems = ResourceLoader.instance.IsReadyAudioItems(prepareResourceListMap[ResourceInformation.ResourceType.AudioItem]);
                    }
                    if (prepareResourceListMap.ContainsKey(ResourceInformation.ResourceType.Animation) && 0 < prepareResourceListMap[ResourceInformation.ResourceType.Animation].Count) {
                        isReadyAnimes = ResourceLoader.instance.IsReadyAnimes(prepareResourceListMap[ResourceInformation.ResourceType.Animation]);
                    }
                }
                return isReadySpriteSheets && isReadyRawImages && isReadyAudioItems && isReadyAnimes;
            });
        }

        protected void AddPrepareSpriteSheet(string spriteSheetName) {
            AddPrepareResource(resourceType: ResourceInformation.ResourceType.SpriteSheet, name: spriteSheetName);
        }

        protected void AddPrepareRawImage(string rawImageName) {
            AddPrepareResource(resourceType: ResourceInformation.ResourceType.RawImage, name: rawImageName);
        }

        protected void AddPrepareAudioItem(string audioItemName) {
            AddPrepareResource(resourceType: ResourceInformation.ResourceType.AudioItem, name: audioItemName);
        }

        protected void AddPrepareAnime(string prefabName) {
            AddPrepareResource(resourceType: ResourceInformation.ResourceType.Animation, name: prefabName);
        }

        /// <summary>
        /// Creates the type's list on first use and appends the name even when it is already
        /// present.
        /// </summary>
        protected void AddPrepareResource(ResourceInformation.ResourceType resourceType, string name) {
            if (!prepareResourceListMap.ContainsKey(resourceType)) {
                prepareResourceListMap[resourceType] = new List<string>();
            }
            prepareResourceListMap[resourceType].Add(name);
        }

        protected override Transform DeterminateParentTransform(GameObject candidateParent)
        {
            // Ignores the candidate entirely. GameObject.Find matches only active objects, so an
            // inactive "Root/Canvas" leads to a new root panel.
            var parent = GameObject.Find("Root/Canvas");
            if (null == parent) {
                parent = Panel.CreateRootPanel();
            }
            return parent.transform;
        }
    }

    /// <summary>
    /// A Rect with a color and a CanvasRenderer; each concrete subclass must define how ApplyColor
    /// shows the color.
    /// </summary>
    public abstract class Graphic : ZennoVik.Assemblies.Core.Rect
	{
        private CanvasRenderer _canvasRenderer;

		protected internal abstract void ApplyColor();

		[SerializeField]
		private Color _color = Color.white;

		protected Graphic() { }

		public CanvasRenderer canvasRenderer
		{
			get
			{
				return _canvasRenderer;
			}
			set
			{
				if (_canvasRenderer != value) {
					_canvasRenderer = value;
				}
			}
		}

		public Color color
		{
			get
			{
				return _color;
			}
			// ApplyColor runs only when the assigned color differs from the stored one.
			set
			{
				if (_color != value) {
					_color = value;
					ApplyColor();
				}
			}
		}

		public override void Prepare()
		{
			base.Prepare();
			// Stores the CanvasRenderer returned by AddComponentOnce; the next delegate reports
			// not ready until this value is set.
			onPrepareDelegateList.Add(() => {
				InitializeGraphicComponent();
				return true;
			});
			onPrepareDelegateList.Add(() => {
				if (null == canvasRenderer) {
					return false;
				}
				return true;
			});
		}

		public override void OnValidate()
		{
			// Outside play mode only the base validation runs, and sorting is not reapplied.
			base.OnValidate();
			if (Application.isPlaying) {
				ApplySorting();
			}
		}

		/// <summary>
		/// Without a canvas group, alpha goes into the color's alpha through the color setter, so
		/// ApplyColor runs when it changes. White with alpha 0.5 becomes (1, 1, 1, 0.5). With a
		/// canvas group, the base class handles alpha. Outside play mode nothing happens.
		/// </summary>
		protected internal override void ApplyAlpha()
		{
			if (Application.isPlaying) {
                if (null == uCanvasGroup) {
                    var updateColor = color;
                    updateColor.a = alpha;
                    color = updateColor;
                }
                else {
				    base.ApplyAlpha();
                }
			}
		}

		private void InitializeGraphicComponent()
		{
			canvasRenderer = gameObject.AddComponentOnce<CanvasRenderer>();
		}

		/// <summary>
		/// Returns the array of tweens produced by the utility, rather than a single tween like the
		/// other helpers.
		/// </summary>
		public ZennoVik.Tweens.Base[] ColorTo(Color from, Color to, float duration, ZennoVik.Tweens.EaseType easeType = ZennoVik.Tweens.EaseType.easeOutSine, ZennoVik.Tweens.LoopType loopType = ZennoVik.Tweens.LoopType.none)
		{
			return ZennoVik.Utilities.Tween.ColorTo(this, from, to, duration, easeType, loopType);
		}
	}
}
