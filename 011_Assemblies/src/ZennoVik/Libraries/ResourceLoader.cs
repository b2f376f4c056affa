/*
 * Loads, caches and releases the game's UI and media resources: sprite sheets, raw images,
 * particles, SpriteStudio animations and audio items. It also plays audio through named
 * AudioSources. Each resource is described by a ResourceInformation. A Prepare call either
 * instantiates its prefab from Resources or waits for DownloadableAsset to deliver textures, clips
 * or prefabs, then parks the result under a per-type container below the Root object and marks it
 * ready. Load and Play calls start coroutines that poll the IsReady methods, which start
 * preparation on the first request, and then copy the cached resource onto the target component. A
 * per-resource reference counter, raised by each completed sprite sheet, raw image, particle or
 * animation load, drives unloading through DecrementReferenceCounter and UnloadUnusedResources,
 * and UniRx subjects report when preparation starts and finishes.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Audio;
using ZennoVik.Assemblies;
using ZennoVik.Assemblies.Components;
using ZennoVik.Assemblies.Core;
using ZennoVik.Settings;
using ZennoVik.Extensions;
using UniRx;
using Image = ZennoVik.Assemblies.Core.Image;
using Base = ZennoVik.Assemblies.Core.Base;

namespace ZennoVik.Libraries
{
	/// <summary>
	/// One instance is meant to live on the GameObject named Root and is reached through the static
	/// instance property. All caches and flags below belong to that instance, so a resource
	/// prepared through one ResourceLoader is not visible to another.
	/// </summary>
	public class ResourceLoader : MonoBehaviour
	{

		#region -- Singleton --

		/// <summary>
		/// Filled lazily by the instance getter. It stays null while no Root object exists, so
		/// every access retries the lookup until one does.
		/// </summary>
		private static ResourceLoader _instance;

		/// <summary>
		/// Looks up the GameObject named Root and attaches this component once through
		/// AddComponentOnce. It returns null when no such object exists in the scene. The setter
		/// ignores any value assigned to it.
		/// </summary>
		public static ResourceLoader instance
		{
			get
			{
				if( null == ResourceLoader._instance )
				{
                    GameObject _root = GameObject.Find( "Root" );
					if( null != _root )
					{
						ResourceLoader._instance = _root.AddComponentOnce<ResourceLoader>();
					}
				}
				return ResourceLoader._instance;
			}
			private set
			{
			}
		}
		
		/// <summary>
		/// Resolves the Root component on the GameObject named Root on first use and caches it. The
		/// container properties parent their objects under its transform, so a Root object must
		/// exist by the time any of them is first read.
		/// </summary>
		public Root root
		{
			get
			{
				if( null == this._root )
				{
					if( null != GameObject.Find( "Root" ) )
					{
						this._root = GameObject.Find( "Root" ).GetComponent<Root>();
					}
				}
				return this._root;
			}
			set
			{
				if( this._root != value )
				{
					this._root = value;
				}
			}
		}

		#endregion

		#region -- Container --

		private GameObject _containerSpriteSheet;
		/// <summary>
		/// Each container property creates its GameObject on first read and parents it under root,
		/// giving all prepared resources of one kind a shared parent. Later reads return the same
		/// object; if it has been destroyed, Unity's null comparison makes the getter build a new
		/// one.
		/// </summary>
		public GameObject containerSpriteSheet
		{
			get
			{
				if( null == this._containerSpriteSheet )
				{
					this._containerSpriteSheet = new GameObject( "SpriteSheets" );
					this._containerSpriteSheet.transform.SetParent( this.root.transform );
				}
				return this._containerSpriteSheet;
			}
		}
		
		private GameObject _containerRawImage;
		public GameObject containerRawImage
		{
			get
			{
				if( null == this._containerRawImage )
				{
					this._containerRawImage = new GameObject( "RawImages" );
					this._containerRawImage.transform.SetParent( this.root.transform );
				}
				return this._containerRawImage;
			}
		}
		
		private GameObject _containerParticle;
		public GameObject containerParticle
		{
			get
			{
				if( null == this._containerParticle )
				{
					this._containerParticle = new GameObject( "Particles" );
					this._containerParticle.transform.SetParent( this.root.transform );
				}
				return this._containerParticle;
			}
		}
		
		private GameObject _containerAnime;
		public GameObject containerAnime
		{
			get
			{
				if( null == this._containerAnime )
				{
					this._containerAnime = new GameObject( "Animes" );
					this._containerAnime.transform.SetParent( this.root.transform );
				}
				return this._containerAnime;
			}
		}
		
		private GameObject _containerAudioSource;
		public GameObject containerAudioSource
		{
			get
			{
				if( null == this._containerAudioSource )
				{
					this._containerAudioSource = new GameObject( "AudioSources" );
					this._containerAudioSource.transform.SetParent( this.root.transform );
				}
				return this._containerAudioSource;
			}
		}

		private GameObject _containerAudioItem;
		public GameObject containerAudioItem
		{
			get
			{
				if( null == this._containerAudioItem )
				{
					this._containerAudioItem = new GameObject( "AudioItems" );
					this._containerAudioItem.transform.SetParent( this.root.transform );
				}
				return this._containerAudioItem;
			}
		}

		#endregion

		#region -- Audio --

		/// <summary>
		/// Loaded lazily from the Resources path AudioMixers/Default. If the asset is missing, the
		/// field stays null and every read tries the load again; GetComponentAudioSource then skips
		/// mixer routing for new sources.
		/// </summary>
		private AudioMixerGroup _audioMixerGroup;
		public AudioMixerGroup audioMixerGroup
		{
			get
			{
                if (null == this._audioMixerGroup)
                {
                    this._audioMixerGroup = Resources.Load("AudioMixers/Default", typeof(AudioMixerGroup)) as AudioMixerGroup;
				}
                return this._audioMixerGroup;
			}
		}

		#endregion

		#region -- Variables --
		
		private Root _root;
		
		/// <summary>
		/// Preparation state per ri.key. No entry means the resource was never requested, false
		/// means preparation started but has not finished, and true means the instance sits in the
		/// matching object map. Prepare methods test for the presence of an entry so they do not
		/// start twice.
		/// </summary>
		private Dictionary<string,bool> readyStatusMapForSpriteSheet;
		private Dictionary<string,bool> readyStatusMapForRawImage;
		private Dictionary<string,bool> readyStatusMapForAudioItem;
		private Dictionary<string,bool> readyStatusMapForParticle;
		private Dictionary<string,bool> readyStatusMapForAnime;
		
		/// <summary>
		/// A resource flagged true here is skipped by UnloadSpriteSheet, UnloadRawImage and
		/// UnloadUnusedResources. Entries are written only by the SetRemoveProtection methods and
		/// are never removed; false simply allows unloading again.
		/// </summary>
		private Dictionary<ResourceInformation,bool> removeProtectionMap;
		
		/// <summary>
		/// Prepared template objects, mostly keyed by ri.key. Audio items prepared from an
		/// AudioItem use its name instead, and remote clips use their URL. Load coroutines read or
		/// copy from these maps, and the Unload methods destroy their entries.
		/// </summary>
		private Dictionary<string,GameObject> spriteSheetMap;
		private Dictionary<string,GameObject> rawImageMap;
		/// <summary>
		/// Keyed by source name: BGM, SE, Voice, an audio item name, a recorded file name or a
		/// remote URL.
		/// </summary>
		private Dictionary<string,AudioSource> audioSourceMap;
		private Dictionary<string,GameObject> particleMap;
		private Dictionary<string,GameObject> animeMap;
		private Dictionary<string,GameObject> audioItemMap;
		
		/// <summary>
		/// The audio item last assigned to each source name. Stop clears its entry, and
		/// UnloadAudioClip will not destroy an item still listed here.
		/// </summary>
		private Dictionary<string,AudioItem> playingAudioItemMap;

		/// <summary>
		/// Number of completed loads that still use each resource. The load coroutines raise it and
		/// DecrementReferenceCounter lowers it; a value of zero or below marks the resource as
		/// unloadable.
		/// </summary>
		private Dictionary<ResourceInformation, int> referenceCounterMap;
		
		/// <summary>
		/// Per source name, true from the moment a play request is made until its clip actually
		/// starts. This lets IsPlaying report a pending play as playing once the source exists.
		/// </summary>
		private Dictionary<string,bool> hasPreparePlay;

		/// <summary> タイムアウトとする期間を秒で指定します。</summary>
		private const int PREPARE_FAILURE_THRESHOLD = 5;

		#endregion

		#region -- Event Handler --

		/// <summary>
		/// One Subject per resource for the start and one for the finish of preparation, created on
		/// demand by GetOnPrepareStart and GetOnPrepareFinish. Prepare methods emit on them and
		/// Unload methods complete them. Completed subjects stay in the maps, so subscribers added
		/// afterwards receive only the completion.
		/// </summary>
		private Dictionary<ResourceInformation, UniRx.Subject<ResourceInformation>> _onPrepareStartMap;
		private Dictionary<ResourceInformation, UniRx.Subject<ResourceInformation>> _onPrepareFinishMap;

		/// <summary>
		/// Resolves the resource by type and name and returns its start stream. The subject is hot,
		/// so only events emitted after subscription are seen. For IncludeBinary resources, start
		/// and finish fire synchronously inside Prepare, so subscribe before calling Prepare,
		/// IsReady or Load.
		/// </summary>
		public IObservable<ResourceInformation> OnPrepareStartAsObservable(ResourceInformation.ResourceType resourceType, string resourceName)
		{
			return this.OnPrepareStartAsObservable (ResourceInformationList.instance.Find (resourceType, resourceName));
		}
		/// <summary>
		/// Creates the start subject if needed, so a subscription can be made before preparation
		/// begins.
		/// </summary>
		public IObservable<ResourceInformation> OnPrepareStartAsObservable(ResourceInformation ri)
		{
			return this.GetOnPrepareStart (ri).AsObservable ();
		}
		
		public IObservable<ResourceInformation> OnPrepareFinishAsObservable(ResourceInformation.ResourceType resourceType, string resourceName)
		{
			return this.OnPrepareFinishAsObservable (ResourceInformationList.instance.Find (resourceType, resourceName));
		}
		public IObservable<ResourceInformation> OnPrepareFinishAsObservable(ResourceInformation ri)
		{
			return this.GetOnPrepareFinish (ri).AsObservable ();
		}

		public IObservable<ResourceInformation> OnPrepareSucceedAsObservable(ResourceInformation.ResourceType resourceType, string resourceName)
		{
			return this.OnPrepareSucceedAsObservable (ResourceInformationList.instance.Find (resourceType, resourceName));
		}
		/// <summary>
		/// Returns the finish subject of the resource, the same stream OnPrepareFinishAsObservable
		/// returns.
		/// </summary>
		public IObservable<ResourceInformation> OnPrepareSucceedAsObservable(ResourceInformation ri)
		{
			return this.GetOnPrepareFinish (ri).AsObservable ();
		}

		public IObservable<ResourceInformation> OnPrepareFailureAsObservable(ResourceInformation.ResourceType resourceType, string resourceName)
		{
			return this.OnPrepareFailureAsObservable (ResourceInformationList.instance.Find (resourceType, resourceName));
		}
		/// <summary>
		/// Races the start event, delayed by PREPARE_FAILURE_THRESHOLD seconds, against the finish
		/// event with Amb, which keeps whichever stream emits first. The value passes on only if
		/// the resource is not marked ready. Example: start at 0 s and finish at 2 s lets the
		/// finish stream win, and since the resource is ready nothing is emitted. No finish by 5 s
		/// lets the delayed start win, and since the resource is still not ready it is emitted as a
		/// failure. The subscription has to exist before the start event fires.
		/// </summary>
		public IObservable<ResourceInformation> OnPrepareFailureAsObservable(ResourceInformation ri)
		{
			return this.GetOnPrepareStart (ri).Delay (TimeSpan.FromSeconds(PREPARE_FAILURE_THRESHOLD)).Amb (this.GetOnPrepareFinish (ri)).Where (x => !this.HasResourcePrepared (x)).AsObservable ();
		}

		private bool HasOnPrepareStartObservable(ResourceInformation ri)
		{
			if (null == this._onPrepareStartMap) this._onPrepareStartMap = new Dictionary<ResourceInformation, Subject<ResourceInformation>> ();
			return this._onPrepareStartMap.ContainsKey (ri);
		}
		/// <summary>
		/// Returns the stored subject for the resource, or creates and stores one. Every caller
		/// therefore shares one start subject per ResourceInformation key.
		/// </summary>
		private Subject<ResourceInformation> GetOnPrepareStart(ResourceInformation ri)
		{
			if (!this.HasOnPrepareStartObservable (ri))
			{
				this._onPrepareStartMap [ri] = new Subject<ResourceInformation> ();
			}
			return this._onPrepareStartMap [ri];
		}

		private bool HasOnPrepareFinishObservable(ResourceInformation ri)
		{
			if (null == this._onPrepareFinishMap) this._onPrepareFinishMap = new Dictionary<ResourceInformation, Subject<ResourceInformation>> ();
			return this._onPrepareFinishMap.ContainsKey (ri);
		}
		/// <summary>
		/// Same get-or-create rule as GetOnPrepareStart, for the finish subject.
		/// </summary>
		private Subject<ResourceInformation> GetOnPrepareFinish(ResourceInformation ri)
		{
			if (!this.HasOnPrepareFinishObservable (ri))
			{
				this._onPrepareFinishMap [ri] = new Subject<ResourceInformation> ();
			}
			return this._onPrepareFinishMap [ri];
		}

		/// <summary>
		/// Reads the readiness map that matches the resource type. A missing entry or a false value
		/// yields false, and any type without a case here, such as Particle, yields false as well.
		/// </summary>
		private bool HasResourcePrepared(ResourceInformation ri)
		{
			bool isPrepared = false;
			switch (ri.resourceType)
			{
			case ResourceInformation.ResourceType.SpriteSheet:
				isPrepared = (null != this.readyStatusMapForSpriteSheet && this.readyStatusMapForSpriteSheet.ContainsKey (ri.key) && this.readyStatusMapForSpriteSheet [ri.key]);
				break;
			case ResourceInformation.ResourceType.RawImage:
				isPrepared = (null != this.readyStatusMapForRawImage && this.readyStatusMapForRawImage.ContainsKey (ri.key) && this.readyStatusMapForRawImage [ri.key]);
				break;
			case ResourceInformation.ResourceType.AudioItem:
				isPrepared = (null != this.readyStatusMapForAudioItem && this.readyStatusMapForAudioItem.ContainsKey (ri.key) && this.readyStatusMapForAudioItem [ri.key]);
				break;
			case ResourceInformation.ResourceType.Animation:
				isPrepared = (null != this.readyStatusMapForAnime && this.readyStatusMapForAnime.ContainsKey (ri.key) && this.readyStatusMapForAnime [ri.key]);
				break;
			}
			return isPrepared;
		}

		#endregion

		#region -- Delegates --

		/// <summary>
		/// Shapes of the per-type callbacks built inside the Prepare methods. The Instantiate
		/// delegates turn a prefab plus optional downloaded content into a configured instance. The
		/// reserve delegate files that instance into its map and marks it ready.
		/// </summary>
		private delegate GameObject InstantiateAnimePrefabDelegate( ResourceInformation ri , GameObject ssPartsRoot );
		private delegate GameObject InstantiateAudioItemPrefabDelegate( ResourceInformation ri , AudioClip audioClip );
		private delegate GameObject InstantiateRawImagePrefabDelegate( ResourceInformation ri , Texture2D textureNormal , Texture2D textureMasked );
		private delegate GameObject InstantiateSpriteSheetPrefabDelegate( ResourceInformation ri , Texture2D textureNormal , Texture2D textureMasked );
		private delegate void OnReserveGameObjectInstanceDelegate( ResourceInformation resourceInformation , GameObject go );

		#endregion

		/// <summary>
		/// Allocates every map up front so the methods below can index them without null checks.
		/// hasPreparePlay is seeded with the three standard source names so IsPlaying finds their
		/// keys.
		/// </summary>
		public ResourceLoader() : base()
		{
			this.readyStatusMapForSpriteSheet = new Dictionary<string, bool>();
			this.readyStatusMapForRawImage = new Dictionary<string, bool>();
			this.readyStatusMapForAudioItem = new Dictionary<string, bool>();
			this.readyStatusMapForParticle = new Dictionary<string, bool>();
			this.readyStatusMapForAnime = new Dictionary<string, bool>();

			this.removeProtectionMap = new Dictionary< ResourceInformation, bool >();
			
			this.spriteSheetMap = new Dictionary<string, GameObject>();
			this.rawImageMap = new Dictionary<string, GameObject>();
			this.audioSourceMap = new Dictionary<string, AudioSource>();
			this.particleMap = new Dictionary<string, GameObject>();
			this.animeMap = new Dictionary<string, GameObject>();
			this.audioItemMap = new Dictionary<string, GameObject>();

			this.playingAudioItemMap = new Dictionary<string, AudioItem>();
			this.referenceCounterMap = new Dictionary<ResourceInformation, int>();

			this.hasPreparePlay = new Dictionary<string, bool>(){ { "BGM", false }, { "SE", false }, { "Voice", false } };

			this._onPrepareStartMap = new Dictionary<ResourceInformation, Subject<ResourceInformation>>();
			this._onPrepareFinishMap = new Dictionary<ResourceInformation, Subject<ResourceInformation>>();
		}

		#region -- SpriteSheet --
		
		/// <summary>
		/// The LoadImage overloads that take a sprite sheet argument forward to
		/// LoadImageFromSpriteSheet. The target can be given as a scene object name resolved with
		/// GameObject.Find, as a GameObject, or as its Image component.
		/// </summary>
		public void LoadImage( string name , string imageName , string spriteSheetName )
		{
			this.LoadImageFromSpriteSheet( name , imageName , spriteSheetName );
		}
		
		public void LoadImage( GameObject gameObject , string imageName , string spriteSheetName )
		{
			this.LoadImageFromSpriteSheet( gameObject , imageName , spriteSheetName );
		}
		
		public void LoadImage( Image image , string imageName , string spriteSheetName )
		{
			this.LoadImageFromSpriteSheet( image , imageName , spriteSheetName );
		}

		public void LoadImage( string name , string imageName , ResourceInformation ri )
		{
			this.LoadImageFromSpriteSheet( name , imageName , ri );
		}
		
		public void LoadImage( GameObject gameObject , string imageName , ResourceInformation ri )
		{
			this.LoadImageFromSpriteSheet( gameObject , imageName , ri );
		}
		
		public void LoadImage( Image image , string imageName , ResourceInformation ri )
		{
			this.LoadImageFromSpriteSheet( image , imageName , ri );
		}

		public void LoadImageFromSpriteSheet( string name , string imageName , string spriteSheetName )
        {
			this.LoadImageFromSpriteSheet( GameObject.Find( name ) , imageName , spriteSheetName );
        }

		public void LoadImageFromSpriteSheet( GameObject gameObject , string imageName , string spriteSheetName )
		{
			// Resolves the sheet by name among SpriteSheet resources before forwarding.
			this.LoadImageFromSpriteSheet( gameObject , imageName , ResourceInformationList.instance.Find( ResourceInformation.ResourceType.SpriteSheet , spriteSheetName ) );
		}

		public void LoadImageFromSpriteSheet( string name , string imageName , ResourceInformation ri )
		{
			this.LoadImageFromSpriteSheet( GameObject.Find( name ) , imageName , ri );
		}

		/// <summary>
		/// A missing GameObject ends the request silently. GetComponent may still yield null, which
		/// the Image overload also treats as a no-op.
		/// </summary>
		public void LoadImageFromSpriteSheet( GameObject gameObject , string imageName , ResourceInformation ri )
		{
			if( null == gameObject )
			{
				return;
			}
			this.LoadImageFromSpriteSheet( gameObject.GetComponent<Image>() , imageName , ri );
		}
		
		public void LoadImageFromSpriteSheet( Image image , string imageName , string spriteSheetName )
		{
			if( null == image )
			{
				return;
			}
			this.LoadImageFromSpriteSheet( image , imageName , ResourceInformationList.instance.Find( ResourceInformation.ResourceType.SpriteSheet , spriteSheetName ) );
		}
		
		public void LoadImageFromSpriteSheet( Image image , string imageName , ResourceInformation ri )
		{
			if( null == image )
			{
				return;
			}
			// The coroutine runs on this component, so the load stops if this component's
			// GameObject is disabled or destroyed.
			StartCoroutine( this.LoadImageFromSpriteSheetCoroutine( image , imageName , ri ) );
		}

		/// <summary>
		/// Polls every 0.01 s until the sheet is ready. IsReadySpriteSheet starts preparation on
		/// the first poll, so no earlier Prepare call is needed. If a download fails, the ready
		/// flag stays false and this loop keeps waiting.
		/// </summary>
		private IEnumerator LoadImageFromSpriteSheetCoroutine( Image image , string imageName , ResourceInformation ri )
		{
            while (!this.IsReadySpriteSheet(ri))
            {
                yield return new WaitForSeconds(0.01f);
            }

            // Readiness can also come from a map entry that lacks a SpriteSheet component. That
            // case is logged, and the image is left unchanged and uncounted.
            if (!this.spriteSheetMap.ContainsKey(ri.key) || !this.spriteSheetMap[ri.key].HasComponent<SpriteSheet>())
            {
                Debug.LogError(StringExtension.Sprintf("Could not load SpriteSheet \"{0}\".", ri.name));
                yield break;
            }

            SpriteSheet spriteSheet = this.spriteSheetMap[ri.key].GetComponent<SpriteSheet>();

			// Check for currentLocale
            if (!spriteSheet.spriteMetaDataMap.ContainsKey(imageName))
            {
				// Falls back to a locale-specific sprite. A request for "title" that is not in the
				// sheet becomes "title.<current locale>" before the second lookup.
				imageName = StringExtension.Sprintf("{0}.{1}",imageName,I18N.currentLocale.ToString());
            }
			// Check for default
            if (!spriteSheet.spriteMetaDataMap.ContainsKey(imageName))
            {
                Debug.LogError(StringExtension.Sprintf("Could not find sprite \"{0}\" in \"{1}\".", imageName, ri.name));
                yield break;
            }

			// Half-size textures are drawn at double scale. The border is halved and pixels per
			// unit drop from 100 to 50, so a sprite 64 px wide in a half-size sheet spans 1.28
			// units and reports a size of 1.28 × 50 × 2 = 128.
			float scaleRatio = 1f;
			if( spriteSheet.isHalfSizeTexture )
			{
				scaleRatio = 2f;
			}

            image.ksSpriteSheet = spriteSheet;
            image.uiSprite.type = image.spriteType;
            image.uiSprite.sprite = spriteSheet.CreateSprite(imageName, (Vector4)image.spriteBorder / scaleRatio, 100f / scaleRatio);
            image.uiSprite.material = spriteSheet.material;
			// A zero imageSize means the Image takes the sprite's own size. Bounds times
			// pixelsPerUnit gives the pixel size in the sheet, and the scale ratio restores the
			// full size.
			if (image.imageSize == Vector2.zero)
			{
                image.size = image.uiSprite.sprite.bounds.size * image.uiSprite.sprite.pixelsPerUnit * scaleRatio;
			}
			else
			{
				image.size = image.imageSize;
			}
            image.ApplyColor();
			image.resourceInformation = ri;
            image.hasCompleteLoadImage = true;
			// The counter is raised only after the image has been fully assigned, so loads that
			// end early leave the count unchanged.
			this.IncrementReferenceCounter (ri);
        }
		
		public bool IsReadySpriteSheets( List<string> spriteSheetNameList )
		{
			return this.IsReadySpriteSheets( spriteSheetNameList.ToArray() );
		}
		
		/// <summary>
		/// Checks every name without stopping at the first unready one, so a single call starts
		/// preparation of all listed sheets.
		/// </summary>
		public bool IsReadySpriteSheets( string[] spriteSheetNames )
		{
			bool isReady = true;
			foreach (string spriteSheetName in spriteSheetNames)
			{
				if( !this.IsReadySpriteSheet( spriteSheetName ) )
				{
					isReady = false;
				}
			}
			return isReady;
		}

		public bool IsReadySpriteSheet( string spriteSheetName )
		{
			// An empty or null name counts as ready, which lets callers pass optional names.
			if( string.IsNullOrEmpty( spriteSheetName ) )
			{
				return true;
			}
			return this.IsReadySpriteSheet( ResourceInformationList.instance.Find( ResourceInformation.ResourceType.SpriteSheet , spriteSheetName ) );
		}

		/// <summary>
		/// A cached instance means ready. Otherwise preparation is started once. For IncludeBinary
		/// resources it completes inside this call, so the same call can already return true.
		/// </summary>
		public bool IsReadySpriteSheet( ResourceInformation ri )
		{
			if( this.spriteSheetMap.ContainsKey( ri.key ) )
			{
				return true;
			}
			if( !this.readyStatusMapForSpriteSheet.ContainsKey( ri.key ) )
			{
				this.PrepareSpriteSheet( ri );
			}
			return this.readyStatusMapForSpriteSheet.ContainsKey( ri.key ) && this.readyStatusMapForSpriteSheet[ri.key];
		}
		
		public void PrepareSpriteSheets( List<string> spriteSheetNameList )
		{
			this.PrepareSpriteSheets( spriteSheetNameList.ToArray() );
		}
		public void PrepareSpriteSheets( string[] spriteSheetNames )
		{
			foreach (string imageName in spriteSheetNames)
			{
				this.PrepareSpriteSheet( imageName );
			}
		}
		/// <summary>
		/// Resolves the sheet by type and name; the ResourceInformation overload does the work.
		/// </summary>
		public void PrepareSpriteSheet( string spriteSheetName )
        {
			ResourceInformation ri = ResourceInformationList.instance.Find( ResourceInformation.ResourceType.SpriteSheet , spriteSheetName );
			this.PrepareSpriteSheet( ri );
		}

		/// <summary>
		/// Returns early if the sheet is cached or its preparation has already started, so repeated
		/// calls are harmless while a download is pending. The status entry is set to false before
		/// anything else, and later calls read that as "in progress".
		/// </summary>
		public void PrepareSpriteSheet( ResourceInformation ri )
		{
			if( this.spriteSheetMap.ContainsKey( ri.key ) )
			{
				return;
			}
			if( this.readyStatusMapForSpriteSheet.ContainsKey( ri.key ) )
			{
				return;
			}
			
			this.readyStatusMapForSpriteSheet[ri.key] = false;
			this.GetOnPrepareStart (ri).OnNext (ri);

			// Stores the instance, names it after the resource, moves it under the SpriteSheets
			// container, marks it ready and emits the finish event, in that order. Finish
			// subscribers therefore find the sheet already in the map.
			OnReserveGameObjectInstanceDelegate reserveInstanceDelegate =
				delegate( ResourceInformation resourceInformation, GameObject go )
				{
					this.spriteSheetMap[ resourceInformation.key ] = go;
					this.spriteSheetMap[ resourceInformation.key ].name = resourceInformation.name;
					this.spriteSheetMap[ resourceInformation.key ].transform.SetParent( this.containerSpriteSheet.transform );

					this.readyStatusMapForSpriteSheet[ resourceInformation.key ] = true;
					this.GetOnPrepareFinish (resourceInformation).OnNext (resourceInformation);
				};

			// Instantiates the prefab at prefabPath, applies downloaded textures where given and
			// builds a new material. A shader set on the SpriteSheet wins; otherwise hasMask picks
			// the masked or the normal default shader. _MainTex and _MaskTex come from the
			// component's textures, which keep their prefab values when no download supplies
			// replacements.
			InstantiateSpriteSheetPrefabDelegate instantiatePrefabDelegate = 
				delegate( ResourceInformation resourceInformation , Texture2D textureNormal, Texture2D textureMasked )
				{
					GameObject go = Instantiate( Resources.Load<GameObject>( resourceInformation.prefabPath ) ) as GameObject;
					SpriteSheet ss = go.GetComponent<SpriteSheet>();
					
					if( null != textureNormal ) ss.textureNormal = textureNormal;
					if( null != textureMasked ) ss.textureMasked = textureMasked;

					Shader shader = null;
					if( null != ss.shader )
					{
						shader = ss.shader;
					}
					else if( resourceInformation.hasMask )
					{
						shader = Shader.Find( "ZennoVik/UI/Masked/Default" );
					}
					else
					{
						shader = Shader.Find( "ZennoVik/UI/Normal/Default" );
					}
					
					Material material = new Material( shader );
					if( null != ss.textureNormal ) material.SetTexture( "_MainTex" , ss.textureNormal );
					if( null != ss.textureMasked ) material.SetTexture( "_MaskTex" , ss.textureMasked );
					ss.material = material;

					return go;
				};

			// IncludeBinary instantiates synchronously from Resources. AssetArchive and
			// AssetBundle hand the resource to DownloadableAsset, whose success callback runs the
			// same two delegates. A failure only logs, leaving the status at false; the sheet then
			// stays not ready, and Prepare will not try again while that entry exists.
			switch( ri.loadType )
			{
			case ResourceInformation.LoadType.IncludeBinary:
				if( !this.spriteSheetMap.ContainsKey( ri.key ) )
				{
					reserveInstanceDelegate.Invoke( ri , instantiatePrefabDelegate.Invoke( ri , null , null ) );
				}
				break;
			case ResourceInformation.LoadType.AssetArchive:
			case ResourceInformation.LoadType.AssetBundle:
				DownloadableAsset.OnSuccessLoadDelegate onSuccess = 
					delegate( DownloadableAsset da )
					{
						// A download that lacks either texture passes null for it, so the prefab's
						// own texture stays in place.
						reserveInstanceDelegate.Invoke( da.ri , instantiatePrefabDelegate.Invoke( da.ri , da.textureMap.ContainsKey( ".png" ) ? da.textureMap[ ".png" ] : null , da.textureMap.ContainsKey( ".mask.png" ) ? da.textureMap[ ".mask.png" ] : null ) );
						
						// Clears the captured delegates after their single use.
						reserveInstanceDelegate = null;
						instantiatePrefabDelegate = null;
					};
				DownloadableAsset.OnFailureLoadDelegate onFailure = 
					delegate( DownloadableAsset da , string errorMessage )
					{
						Debug.LogErrorFormat( "Failure to Load DownloadableAsset: [ Asset: {0}, Message: {1}]" , da.ri.baseName , errorMessage );
					};
            
				DownloadableAsset.LoadByLoadType( ri , onSuccess , onFailure );
				break;
			}
		}
		
		public void UnloadSpriteSheetByName( string name )
		{
			this.UnloadSpriteSheet( ResourceInformationList.instance.Find( ResourceInformation.ResourceType.SpriteSheet , name ) );
		}
		
		/// <summary>
		/// Looks the resource up by key alone, with no type filter.
		/// </summary>
		public void UnloadSpriteSheetByKey( string key )
		{
			this.UnloadSpriteSheet( ResourceInformationList.instance.Find( key ) );
		}
		
		public void UnloadSpriteSheetByNames( string[] names )
		{
			foreach (string name in names)
			{
				this.UnloadSpriteSheetByName( name );
			}
		}
		
		public void UnloadSpriteSheetByNames( List<string> names )
		{
			this.UnloadSpriteSheetByNames( names.ToArray() );
		}
		
		public void UnloadSpriteSheetByKeys( string[] keys )
		{
			foreach (string key in keys)
			{
				this.UnloadSpriteSheetByKey( key );
			}
		}
		
		public void UnloadSpriteSheetByKeys( List<string> keys )
		{
			this.UnloadSpriteSheetByKeys( keys.ToArray() );
		}
		
		/// <summary>
		/// Does nothing for a null or protected resource. Otherwise it destroys the cached
		/// instance, drops the status entry so a later request prepares the sheet again, and
		/// completes both subjects. The reference counter is left as it is.
		/// </summary>
		public void UnloadSpriteSheet( ResourceInformation ri )
		{
			if( null == ri )
			{
				return;
			}
			if( !this.removeProtectionMap.ContainsKey( ri ) || ( null != this.removeProtectionMap[ ri ] && false == this.removeProtectionMap[ ri ] ) )
			{
				if( this.spriteSheetMap.ContainsKey( ri.key ) )
				{
					GameObject.Destroy( this.spriteSheetMap[ri.key] );
					this.spriteSheetMap[ri.key] = null;
					this.spriteSheetMap.Remove( ri.key );
				}
				if( this.readyStatusMapForSpriteSheet.ContainsKey( ri.key ) )
				{
					this.readyStatusMapForSpriteSheet.Remove( ri.key );
				}

				this.GetOnPrepareStart (ri).OnCompleted ();
				this.GetOnPrepareFinish (ri).OnCompleted ();
			}
		}
		
		/// <summary>
		/// Copies the keys into an array first, because UnloadSpriteSheetByKey removes entries from
		/// spriteSheetMap and that would break enumeration of its Keys. Protected sheets stay
		/// loaded. Resources.UnloadUnusedAssets then frees assets that are no longer referenced.
		/// </summary>
		public void UnloadSpriteSheetAll()
		{
			string[] keys = new string[this.spriteSheetMap.Count];
			int i = 0;
			foreach (string key in this.spriteSheetMap.Keys)
			{
				keys[i++] = key;
			}
			foreach (string key in keys)
			{
				this.UnloadSpriteSheetByKey( key );
			}
			Resources.UnloadUnusedAssets();
		}
		
		public void SetSpriteSheetRemoveProtectionByNames( string[] names , bool protect )
		{
			foreach( string name in names )
			{
				this.SetSpriteSheetRemoveProtectionByName( name , protect );
			}
		}
		
		public void SetSpriteSheetRemoveProtectionByNames( List<string> names , bool protect )
		{
			this.SetSpriteSheetRemoveProtectionByNames( names.ToArray() , protect );
		}
		
		public void SetSpriteSheetRemoveProtectionByKeys( string[] keys , bool protect )
		{
			foreach( string key in keys )
			{
				this.SetSpriteSheetRemoveProtectionByKey( key , protect );
			}
		}
		
		public void SetSpriteSheetRemoveProtectionByName( string name , bool protect )
		{
			this.SetSpriteSheetRemoveProtection( ResourceInformationList.instance.Find( ResourceInformation.ResourceType.SpriteSheet , name ) , protect );
		}
		
		public void SetSpriteSheetRemoveProtectionByKey( string key , bool protect )
		{
			this.SetSpriteSheetRemoveProtection( ResourceInformationList.instance.Find( key ) , protect );
		}
		
		/// <summary>
		/// Setting protect to false keeps the entry but allows unloading again.
		/// </summary>
		public void SetSpriteSheetRemoveProtection( ResourceInformation ri , bool protect )
		{
			this.removeProtectionMap[ri] = protect;
		}
		
		#endregion

		#region -- RawImage --
		
		/// <summary>
		/// The two-argument LoadImage overloads choose the source by argument type. A path or
		/// ResourceInformation goes through the RawImage cache, a byte array is decoded into a new
		/// texture, and a Texture is used directly.
		/// </summary>
		public void LoadImage( string name , string rawImagePath )
		{
			this.LoadImageFromRawImage( name , rawImagePath );
		}

		public void LoadImage( GameObject gameObject , string rawImagePath )
		{
			this.LoadImageFromRawImage( gameObject , rawImagePath );
		}
		
		public void LoadImage( Image image , string rawImagePath )
		{
			this.LoadImageFromRawImage( image , rawImagePath );
		}

		public void LoadImage( string name , ResourceInformation ri )
		{
			this.LoadImageFromRawImage( name , ri );
		}
		
		public void LoadImage( GameObject gameObject , ResourceInformation ri )
		{
			this.LoadImageFromRawImage( gameObject , ri );
		}
		
		public void LoadImage( Image image , ResourceInformation ri )
		{
			this.LoadImageFromRawImage( image , ri );
		}

		public void LoadImage( string name , byte[] binary )
		{
			this.LoadImageFromBinary( name , binary );
		}

		public void LoadImage( GameObject gameObject , byte[] binary )
		{
			this.LoadImageFromBinary( gameObject , binary );
		}

		public void LoadImage( Image image , byte[] binary )
		{
			this.LoadImageFromBinary( image , binary );
		}

		public void LoadImage( string name , Texture texture )
		{
			this.LoadImageFromTexture( name , texture );
		}

		public void LoadImage( GameObject gameObject , Texture texture )
		{
			this.LoadImageFromTexture( gameObject , texture );
		}

		public void LoadImage( Image image , Texture texture )
		{
			this.LoadImageFromTexture( image , texture );
		}
		
		public void LoadImageFromRawImage( string name , string rawImagePath )
		{
			this.LoadImageFromRawImage( GameObject.Find( name ) , rawImagePath );
		}
		
		public void LoadImageFromRawImage( GameObject gameObject , string rawImagePath )
		{
			this.LoadImageFromRawImage( gameObject , ResourceInformationList.instance.Find( ResourceInformation.ResourceType.RawImage , rawImagePath ) );
		}

		public void LoadImageFromRawImage( string name , ResourceInformation ri )
		{
			this.LoadImageFromRawImage( GameObject.Find( name ) , ri );
		}
		
		public void LoadImageFromRawImage( GameObject gameObject , ResourceInformation ri )
		{
			if( null == gameObject )
			{
				return;
			}
			this.LoadImageFromRawImage( gameObject.GetComponent<Image>() , ri );
		}
		
		public void LoadImageFromRawImage( Image image , string rawImagePath )
		{
			if( null == image )
			{
				return;
			}
			this.LoadImageFromRawImage( image , ResourceInformationList.instance.Find( ResourceInformation.ResourceType.RawImage , rawImagePath ) );
		}

		public void LoadImageFromRawImage( Image image , ResourceInformation ri )
		{
			if( null == image )
			{
				return;
			}
			StartCoroutine( this.LoadImageFromRawImageCoroutine( image , ri ) );
		}

		/// <summary>
		/// Same polling and validation as the sprite sheet coroutine. Instead of building a sprite,
		/// it shares the prepared RawImage component's material, so every Image loaded from one raw
		/// image uses the same material instance.
		/// </summary>
		private IEnumerator LoadImageFromRawImageCoroutine( Image image , ResourceInformation ri )
		{
            while (!this.IsReadyRawImage(ri))
            {
                yield return new WaitForSeconds(0.01f);
            }

            if (!this.rawImageMap.ContainsKey(ri.key) || !this.rawImageMap[ri.key].HasComponent<ZennoVik.Assemblies.Components.RawImage>())
            {
                Debug.LogError(StringExtension.Sprintf("Could not load RawImage \"{0}\".", ri.name));
                yield break;
            }

			ZennoVik.Assemblies.Components.RawImage rawImage = this.rawImageMap [ri.key].GetComponent<ZennoVik.Assemblies.Components.RawImage> ();

            image.ksRawImage = rawImage;
            image.uiRawImage.material = rawImage.material;

			// For example, with a zero imageSize a 512×256 texture gives a 512×256 Image.
			if( image.imageSize == Vector2.zero )
			{
				// Do not override depending on resource size.
                image.size = new Vector2(rawImage.width, rawImage.height);
			}
			else
			{
				image.size = image.imageSize;
			}
            image.ApplyColor();
			image.resourceInformation = ri;
            image.hasCompleteLoadImage = true;
			this.IncrementReferenceCounter (ri);
        }

		public void LoadImageFromBinary( string name , byte[] binary , Shader shader = null )
		{
			this.LoadImageFromBinary( GameObject.Find( name ) , binary , shader );
		}

		public void LoadImageFromBinary( GameObject gameObject , byte[] binary , Shader shader = null )
		{
			if( null == gameObject )
			{
				return;
			}
			this.LoadImageFromBinary( gameObject.GetComponent<Image>() , binary , shader );
		}

		/// <summary>
		/// Decodes the bytes into a new RGBA32 texture without mipmaps; Texture2D.LoadImage
		/// replaces the 1×1 placeholder size with the decoded image's size. Each call builds its
		/// own material and texture. Nothing is cached, counted or given a ResourceInformation, so
		/// the Unload methods and reference counting do not cover these images.
		/// </summary>
		public void LoadImageFromBinary( Image image , byte[] binary , Shader shader = null )
		{
			if( null == image )
			{
				return;
			}

			Shader shaderInner = shader;
			if( null == shaderInner )
			{
				shaderInner = Shader.Find( "ZennoVik/UI/Normal/Default" );
			}

			Material material = new Material( shaderInner );
			Texture2D texture = new Texture2D(1, 1, TextureFormat.RGBA32, false);
			texture.LoadImage (binary);
			material.mainTexture = texture;
            image.uiRawImage.material = material;

            if( image.imageSize == Vector2.zero )
			{
				// Do not override depending on resource size.
                image.size = new Vector2(texture.width, texture.height);
			}
			else
			{
				image.size = image.imageSize;
			}
            image.ApplyColor();
            image.hasCompleteLoadImage = true;
			texture = null;
			binary = null;
        }

		public void LoadImageFromTexture( string name , Texture texture , Shader shader = null )
		{
			this.LoadImageFromTexture( GameObject.Find( name ) , texture , shader );
		}
		
		public void LoadImageFromTexture( GameObject gameObject , Texture texture , Shader shader = null )
		{
			if( null == gameObject )
			{
				return;
			}
			this.LoadImageFromTexture( gameObject.GetComponent<Image>() , texture , shader );
		}

		/// <summary>
		/// Wraps a texture supplied by the caller in a new material. As with the binary path,
		/// nothing is cached or counted, and texture must be non-null because its size is read when
		/// imageSize is zero.
		/// </summary>
		public void LoadImageFromTexture( Image image , Texture texture , Shader shader = null )
		{
			if( null == image )
			{
				return;
			}

			Shader shaderInner = shader;
			if( null == shaderInner )
			{
				shaderInner = Shader.Find( "ZennoVik/UI/Normal/Default" );
			}

			Material material = new Material( shaderInner );
			material.mainTexture = texture;
            image.uiRawImage.material = material;

            if( image.imageSize == Vector2.zero )
			{
				// Do not override depending on resource size.
                image.size = new Vector2(texture.width, texture.height);
			}
			else
			{
				image.size = image.imageSize;
			}
            image.ApplyColor();
            image.hasCompleteLoadImage = true;
			texture = null;
        }

		public bool IsReadyRawImages( List<string> rawImageNames )
		{
			return this.IsReadyRawImages( rawImageNames.ToArray() );
		}
		
		/// <summary>
		/// Checks every name without stopping early, so all listed raw images start preparing.
		/// </summary>
		public bool IsReadyRawImages( string[] rawImageNames )
		{
			bool isReady = true;
			foreach( string rawImageName in rawImageNames )
			{
				if( !this.IsReadyRawImage( rawImageName ) )
				{
					isReady = false;
				}
			}
			return isReady;
		}
		
		public bool IsReadyRawImage( string rawImageName )
		{
            if (string.IsNullOrEmpty(rawImageName))
            {
                return true;
            }
			return this.IsReadyRawImage( ResourceInformationList.instance.Find( ResourceInformation.ResourceType.RawImage , rawImageName ) );
		}

		/// <summary>
		/// Same readiness rule as IsReadySpriteSheet, using the raw image maps.
		/// </summary>
		public bool IsReadyRawImage( ResourceInformation ri )
		{
			if( this.rawImageMap.ContainsKey( ri.key ) )
			{
				return true;
			}
			if( !this.readyStatusMapForRawImage.ContainsKey( ri.key ) )
			{
				this.PrepareRawImage( ri );
			}
			return this.readyStatusMapForRawImage.ContainsKey( ri.key ) && this.readyStatusMapForRawImage[ri.key];
		}
		
		public void PrepareRawImages( List<string> rawImageNames )
		{
			this.PrepareRawImages( rawImageNames.ToArray() );
		}

        public void PrepareRawImages(string[] rawImageNames)
		{
            foreach(string rawImageName in rawImageNames)
            {
                this.PrepareRawImage(rawImageName);
            }
		}

        public void PrepareRawImage( string rawImageName )
		{
			ResourceInformation ri = ResourceInformationList.instance.Find( ResourceInformation.ResourceType.RawImage , rawImageName );
			this.PrepareRawImage( ri );
		}
		
		/// <summary>
		/// Same flow as PrepareSpriteSheet. The instance is named with each "/" in the resource
		/// name replaced by "@", so "ui/bg/title" becomes "ui@bg@title", and it is placed under the
		/// RawImages container.
		/// </summary>
		public void PrepareRawImage( ResourceInformation ri )
		{
			if( this.rawImageMap.ContainsKey( ri.key ) )
			{
				return;
			}
			if( this.readyStatusMapForRawImage.ContainsKey( ri.key ) )
			{
				return;
			}
			
			this.readyStatusMapForRawImage[ri.key] = false;
			this.GetOnPrepareStart (ri).OnNext (ri);

			OnReserveGameObjectInstanceDelegate reserveInstanceDelegate =
				delegate( ResourceInformation resourceInformation, GameObject go )
				{
					this.rawImageMap[ resourceInformation.key ] = go;
					this.rawImageMap[ resourceInformation.key ].name = resourceInformation.name.Replace( "/", "@" );
					this.rawImageMap[ resourceInformation.key ].transform.SetParent( this.containerRawImage.transform );
					
					this.readyStatusMapForRawImage[ resourceInformation.key ] = true;
					this.GetOnPrepareFinish (resourceInformation).OnNext (resourceInformation);
				};
			
			InstantiateRawImagePrefabDelegate instantiatePrefabDelegate = 
				delegate( ResourceInformation resourceInformation , Texture2D textureNormal, Texture2D textureMasked )
				{
					GameObject go = Instantiate( Resources.Load<GameObject>( resourceInformation.prefabPath ) ) as GameObject;
					ZennoVik.Assemblies.Components.RawImage rawImage = go.GetComponent<ZennoVik.Assemblies.Components.RawImage>();
					
					if( null != textureNormal ) rawImage.textureNormal = textureNormal;
					if( null != textureMasked ) rawImage.textureMasked = textureMasked;

					Shader shader = null;
					if( null != rawImage.shader )
					{
						shader = rawImage.shader;
					}
					else if( resourceInformation.hasMask )
					{
						shader = Shader.Find( "ZennoVik/UI/Masked/Default" );
					}
					else
					{
						shader = Shader.Find( "ZennoVik/UI/Normal/Default" );
					}

					Material material = new Material( shader );
					if( null != rawImage.textureNormal ) material.SetTexture( "_MainTex" , rawImage.textureNormal );
					if( null != rawImage.textureMasked ) material.SetTexture( "_MaskTex" , rawImage.textureMasked );
					rawImage.material = material;

					return go;
				};

			switch( ri.loadType )
			{
			case ResourceInformation.LoadType.IncludeBinary:
				if( !this.rawImageMap.ContainsKey( ri.key ) )
				{
					reserveInstanceDelegate.Invoke( ri , instantiatePrefabDelegate.Invoke( ri , null , null ) );
				}
				break;
			case ResourceInformation.LoadType.AssetArchive:
			case ResourceInformation.LoadType.AssetBundle:
				DownloadableAsset.OnSuccessLoadDelegate onSuccess = 
					delegate( DownloadableAsset da )
					{
						reserveInstanceDelegate.Invoke( da.ri , instantiatePrefabDelegate.Invoke( da.ri , da.textureMap.ContainsKey( ".png" ) ? da.textureMap[ ".png" ] : null , da.textureMap.ContainsKey( ".mask.png" ) ? da.textureMap[ ".mask.png" ] : null ) );
						
						reserveInstanceDelegate = null;
						instantiatePrefabDelegate = null;
					};
				DownloadableAsset.OnFailureLoadDelegate onFailure = 
					delegate( DownloadableAsset da , string errorMessage )
					{
						Debug.LogErrorFormat( "Failure to Load DownloadableAsset: [ Asset: {0}, Message: {1}]" , da.ri.baseName , errorMessage );
					};
				
				DownloadableAsset.LoadByLoadType( ri , onSuccess , onFailure );
				break;
			}
		}
		
		public void UnloadRawImageByKey( string key )
		{
			this.UnloadRawImage( ResourceInformationList.instance.Find( key ) );
		}

		public void UnloadRawImageByName( string name )
		{
			this.UnloadRawImage( ResourceInformationList.instance.Find( ResourceInformation.ResourceType.RawImage , name ) );
		}
		
		/// <summary>
		/// Same rules as UnloadSpriteSheet: a protected raw image is left alone, and otherwise the
		/// instance and status entry are removed and both subjects are completed.
		/// </summary>
		public void UnloadRawImage( ResourceInformation ri )
		{
			if( null == ri )
			{
				return;
			}
			if( !this.removeProtectionMap.ContainsKey( ri ) || ( null != this.removeProtectionMap[ ri ] && false == this.removeProtectionMap[ ri ] ) )
			{
				if( this.rawImageMap.ContainsKey( ri.key ) )
				{
					GameObject.Destroy( this.rawImageMap[ ri.key ] );
					this.rawImageMap[ ri.key ] = null;
					this.rawImageMap.Remove( ri.key );
				}
				if( this.readyStatusMapForRawImage.ContainsKey( ri.key ) )
				{
					this.readyStatusMapForRawImage.Remove( ri.key );
				}

				this.GetOnPrepareStart (ri).OnCompleted ();
				this.GetOnPrepareFinish (ri).OnCompleted ();
			}
		}
		
		/// <summary>
		/// Keys are copied before unloading for the same enumeration reason as
		/// UnloadSpriteSheetAll.
		/// </summary>
		public void UnloadRawImageAll()
		{
			string[] keys = new string[this.rawImageMap.Count];
			int i = 0;
			foreach (string key in this.rawImageMap.Keys)
			{
				keys[i++] = key;
			}
			foreach (string key in keys)
			{
				this.UnloadRawImageByKey( key );
			}
			Resources.UnloadUnusedAssets();
		}
		
		public void SetRawImageRemoveProtectionByNames( string[] names , bool protect )
		{
			foreach( string name in names )
			{
				this.SetRawImageRemoveProtectionByName( name , protect );
			}
		}
		
		public void SetRawImageRemoveProtectionByNames( List<string> names , bool protect )
		{
			this.SetRawImageRemoveProtectionByNames( names.ToArray() , protect );
		}
		
		public void SetRawImageRemoveProtectionByKeys( string[] keys , bool protect )
		{
			foreach( string key in keys )
			{
				this.SetRawImageRemoveProtectionByKey( key , protect );
			}
		}
		
		public void SetRawImageRemoveProtectionByName( string name , bool protect )
		{
			this.SetRawImageRemoveProtection( ResourceInformationList.instance.Find( ResourceInformation.ResourceType.RawImage , name ) , protect );
		}
		
		public void SetRawImageRemoveProtectionByKey( string key , bool protect )
		{
			this.SetRawImageRemoveProtection( ResourceInformationList.instance.Find( key ) , protect );
		}
		
		public void SetRawImageRemoveProtection( ResourceInformation ri , bool protect )
		{
			this.removeProtectionMap[ri] = protect;
		}
		
		#endregion

		#region -- Particle --

		/// <summary>
		/// Particle overloads resolve the target object and the resource the same way the image
		/// overloads do, then start the particle coroutine.
		/// </summary>
		public void LoadParticle( string name , string particlePath )
		{
			this.LoadParticle( GameObject.Find( name ) , particlePath );
		}

		public void LoadParticle( GameObject gameObject , string particlePath )
		{
			this.LoadParticle( gameObject , ResourceInformationList.instance.Find( ResourceInformation.ResourceType.Particle , particlePath ) );
		}

		public void LoadParticle( string name , ResourceInformation ri )
		{
			this.LoadParticle( GameObject.Find( name ) , ri );
		}

		public void LoadParticle( GameObject gameObject , ResourceInformation ri )
		{
			if( null == gameObject )
			{
				return;
			}
			this.LoadParticle( gameObject.GetComponent<Particle>() , ri );
		}
		
		public void LoadParticle( Particle particle , string particlePath )
		{
			if( null == particle )
			{
				return;
			}
			this.LoadParticle( particle , ResourceInformationList.instance.Find( ResourceInformation.ResourceType.Particle , particlePath ) );
		}

		public void LoadParticle( Particle particle , ResourceInformation ri )
		{
			if( null == particle )
			{
				return;
			}
			StartCoroutine( this.LoadParticleCoroutine( particle , ri ) );
		}

		/// <summary>
		/// Polls every frame rather than every 0.01 s. The cached particle is an inactive template;
		/// each load places a copy of it under the Particle component.
		/// </summary>
		private IEnumerator LoadParticleCoroutine( Particle particle , ResourceInformation ri )
		{
            while (!this.IsReadyParticle(ri))
            {
                yield return null;
            }

            if (!this.particleMap.ContainsKey(ri.key) || !this.particleMap[ri.key].HasComponent<ParticleSystem>())
            {
                Debug.LogError(StringExtension.Sprintf("Could not load Particle \"{0}\".", ri.name));
                yield break;
            }

			// Instantiate copies the inactive template, so the copy starts inactive until
			// SetActive below. After parenting, its local position, rotation and scale are reset
			// so it sits at the Particle's origin.
			GameObject goParticle = Instantiate( this.particleMap[ri.key] ) as GameObject;
			goParticle.transform.SetParent( particle.transform );
			goParticle.transform.localPosition = Vector3.zero;
			goParticle.transform.localRotation = Quaternion.identity;
			goParticle.transform.localScale = Vector3.one;
			particle.uParticle = goParticle.GetComponent<ParticleSystem>();
			particle.uParticle.gameObject.SetActive( true );
			particle.resourceInformation = ri;
			this.IncrementReferenceCounter (ri);

			yield break;
		}

		/// <summary>
		/// 複数のパーティクルがロード可能な状態かどうか
		/// </summary>
		/// <returns><c>true</c> if this instance is ready particle specified by particleNames; otherwise, <c>false</c>.</returns>
		/// <param name="particleNames">Particle names.</param>
		public bool IsReadyParticles( List<string> particleNames )
		{
			return this.IsReadyParticles( particleNames.ToArray() );
		}

		/// <summary>
		/// 複数のパーティクルがロード可能な状態かどうか
		/// </summary>
		/// <returns><c>true</c> if this instance is ready particle specified by particleNames; otherwise, <c>false</c>.</returns>
		/// <param name="particleNames">Particle names.</param>
		public bool IsReadyParticles( string[] particleNames )
		{
			// Checks every name without stopping early, so all listed particles start preparing.
			bool isReady = true;
			foreach( string particleName in particleNames )
			{
				if( !this.IsReadyParticle( particleName ) )
				{
					isReady = false;
				}
			}
			return isReady;
		}

		/// <summary>
		/// あるパーティクルがロード可能な状態かどうか
		/// </summary>
		/// <returns><c>true</c> if this instance is ready particle specified by particleName; otherwise, <c>false</c>.</returns>
		/// <param name="particleName">Particle name.</param>
		public bool IsReadyParticle( string particleName )
		{
            if (string.IsNullOrEmpty(particleName))
            {
                return true;
            }
			return this.IsReadyParticle( ResourceInformationList.instance.Find( ResourceInformation.ResourceType.Particle , particleName ) );
		}
		
		/// <summary>
		/// Same readiness rule as the other types, using the particle maps.
		/// </summary>
		public bool IsReadyParticle( ResourceInformation ri )
		{
			if( this.particleMap.ContainsKey( ri.key ) )
			{
				return true;
			}
			if( !this.readyStatusMapForParticle.ContainsKey( ri.key ) )
			{
				this.PrepareParticle( ri );
			}
			return this.readyStatusMapForParticle.ContainsKey( ri.key ) && this.readyStatusMapForParticle[ri.key];
		}
		
		public void PrepareParticles( List<string> particleNames )
		{
			this.PrepareParticles( particleNames.ToArray() );
		}

		/// <summary>
		/// 複数のパーティクルを準備します。
		/// </summary>
		/// <param name="particleNames">Particle names.</param>
		public void PrepareParticles( string[] particleNames )
		{
			foreach (string particleName in particleNames)
			{
				this.PrepareParticle( particleName );
			}
		}
		
		/// <summary>
		/// あるパーティクルを準備します。
		/// </summary>
		/// <param name="particleName">Particle name.</param>
		public void PrepareParticle( string particleName )
		{
			ResourceInformation ri = ResourceInformationList.instance.Find( ResourceInformation.ResourceType.Particle , particleName );
			this.PrepareParticle( ri );
		}
		
		/// <summary>
		/// あるパーティクルを準備します。
		/// </summary>
		/// <param name="ri">Ri.</param>
		public void PrepareParticle( ResourceInformation ri )
		{
			// Particles emit no start or finish events, unlike the other types. Only IncludeBinary
			// is handled; for any other load type the status entry stays false, so IsReadyParticle
			// keeps returning false.
			if( this.particleMap.ContainsKey( ri.key ) )
			{
				return;
			}
			if( this.readyStatusMapForParticle.ContainsKey( ri.key ) )
			{
				return;
			}
			
			this.readyStatusMapForParticle[ri.key] = false;
			
			OnReserveGameObjectInstanceDelegate reserveInstanceDelegate =
				delegate( ResourceInformation resourceInformation, GameObject go )
				{
					// Deactivated before it is stored, so the template itself does not run under
					// the Particles container.
					go.SetActive( false );
					this.particleMap[ resourceInformation.key ] = go;
					this.particleMap[ resourceInformation.key ].name = resourceInformation.name.Replace( "/", "@" );
					this.particleMap[ resourceInformation.key ].transform.SetParent( this.containerParticle.transform );

					this.readyStatusMapForParticle[ resourceInformation.key ] = true;
				};
			
			switch( ri.loadType )
			{
			case ResourceInformation.LoadType.IncludeBinary:
				if( !this.particleMap.ContainsKey( ri.key ) )
				{
                    // Particles have no instantiate delegate; the prefab is instantiated directly
                    // and handed to the reserve delegate.
                    GameObject gameObject = Instantiate(Resources.Load<GameObject>(ri.prefabPath)) as GameObject;
					reserveInstanceDelegate.Invoke( ri , gameObject );
					this.readyStatusMapForParticle[ri.key] = true;
				}
				break;
			}
		}

		/// <summary>
		/// ロードしたパーティクルをアンロードする。
		/// </summary>
		/// <param name="key">Key.</param>
		public void UnloadParticleByKey( string key )
		{
			this.UnloadParticle( ResourceInformationList.instance.Find( key ) );
		}
		public void UnloadParticleByName( string name )
		{
			this.UnloadParticle( ResourceInformationList.instance.Find( ResourceInformation.ResourceType.Particle , name ) );
		}

		/// <summary>
		/// ロードしたパーティクルをアンロードする。
		/// </summary>
		/// <param name="ri">Ri.</param>
		public void UnloadParticle( ResourceInformation ri )
		{
			// Unlike sprite sheets and raw images, particles ignore remove protection, and no
			// subjects are completed. Copies already placed under Particle components are separate
			// objects and stay where they are.
			if( null == ri )
			{
				return;
			}

			if( this.particleMap.ContainsKey( ri.key ) )
			{
				GameObject.Destroy( this.particleMap[ ri.key ] );
				this.particleMap[ ri.key ] = null;
				this.particleMap.Remove( ri.key );
			}
			if( this.readyStatusMapForParticle.ContainsKey( ri.key ) )
			{
				this.readyStatusMapForParticle.Remove( ri.key );
			}
		}

		/// <summary>
		/// ロードしているパーティクルをすべてアンロードする。
		/// </summary>
		public void UnloadParticleAll()
		{
			// Keys are copied before unloading because UnloadParticleByKey removes entries from
			// particleMap.
			string[] keys = new string[this.particleMap.Count];
			int i = 0;
			foreach (string key in this.particleMap.Keys)
			{
				keys[i++] = key;
			}
			foreach (string key in keys)
			{
				this.UnloadParticleByKey( key );
			}
			Resources.UnloadUnusedAssets();
		}
		
		#endregion

		#region -- Anime --

		/// <summary>
		/// Anime overloads resolve the target Anime component and the resource, then start the
		/// animation coroutine.
		/// </summary>
		public void LoadAnime( string name , string prefabName )
		{
			this.LoadAnime( GameObject.Find( name ) , prefabName );
		}
		
		public void LoadAnime( GameObject gameObject , string prefabName )
		{
            this.LoadAnime( gameObject , ResourceInformationList.instance.Find( ResourceInformation.ResourceType.Animation , prefabName ) );
		}
		
		public void LoadAnime( string name , ResourceInformation ri )
		{
			this.LoadAnime( GameObject.Find( name ) , ri );
		}
		
		public void LoadAnime( GameObject gameObject , ResourceInformation ri )
		{
			if( null == gameObject )
			{
				return;
			}
			this.LoadAnime( gameObject.GetComponent<ZennoVik.Assemblies.Core.Anime>() , ri );
		}

		public void LoadAnime( ZennoVik.Assemblies.Core.Anime anime , string prefabName )
		{
			if( null == anime )
			{
				return;
			}
			this.LoadAnime( anime , ResourceInformationList.instance.Find( ResourceInformation.ResourceType.Animation , prefabName ) );
		}
		
		public void LoadAnime( ZennoVik.Assemblies.Core.Anime anime , ResourceInformation ri )
		{
			if( null == anime )
			{
				return;
			}
			StartCoroutine( this.LoadAnimeCoroutine( anime , ri ) );
		}

		/// <summary>
		/// Waits each frame for readiness, then instantiates the SpriteStudio parts root held by
		/// the cached template. The copy is parented under the Anime and recorded in animationMap
		/// under the resource name.
		/// </summary>
		private IEnumerator LoadAnimeCoroutine( ZennoVik.Assemblies.Core.Anime anime , ResourceInformation ri )
		{
			while( !this.IsReadyAnime( ri ) )
			{
				yield return null;
			}

            if (!this.animeMap.ContainsKey(ri.key) || !this.animeMap[ri.key].HasComponent<ZennoVik.Assemblies.Components.Anime>())
            {
                Debug.LogError(StringExtension.Sprintf("Could not load Anime \"{0}\".", ri.name));
                yield break;
            }

			// The parts root comes from the cached template, which PrepareAnime may have replaced
			// with the downloaded prefab.
			GameObject goAnime = Instantiate( this.animeMap[ri.key].GetComponent<ZennoVik.Assemblies.Components.Anime>().goSSPartsRoot ) as GameObject;
			goAnime.transform.SetParent( anime.transform );

			anime.animationMap[ ri.name ] = goAnime;

			anime.ssPartsRoot = goAnime.GetComponent<Script_SpriteStudio_Root>();
            // 再生終了した場合コールバック関数
            anime.ssPartsRoot.FunctionPlayEnd = new Library_SpriteStudio.FunctionCallBackPlayEnd( anime.OnAnimationAfterFinish );
			// The local transform is reset after parenting so the animation sits at the Anime's
			// origin at unit scale.
			anime.ssPartsRoot.transform.localPosition = Vector3.zero;
			anime.ssPartsRoot.transform.localScale = Vector3.one;
			anime.ssPartsRoot.transform.localRotation = Quaternion.identity;
			anime.ssDrawManagerView.DrawSet( anime.ssPartsRoot );
			// Playback state is applied only when the Anime already names an animation:
			// autoPlayOnLoad plays it, and otherwise it is paused.
			if( !string.IsNullOrEmpty( anime.animationName ) )
			{
				if( anime.autoPlayOnLoad )
				{
					anime.Play();
				}
				else
				{
					anime.Pause();
				}
			}
			anime.resourceInformation = ri;
			this.IncrementReferenceCounter (ri);

			yield break;
		}
		public bool IsReadyAnimes( List<string> animeNames )
		{
			return this.IsReadyAnimes( animeNames.ToArray() );
		}

		/// <summary>
		/// 複数のアニメーションがロード可能な状態かどうか
		/// </summary>
		/// <returns><c>true</c> if this instance is ready anime specified by prefabNames; otherwise, <c>false</c>.</returns>
		/// <param name="prefabNames">Prefab names.</param>
		public bool IsReadyAnimes( string[] prefabNames )
		{
			// Checks every name without stopping early, so all listed animations start preparing.
			bool isReady = true;
			foreach( string prefabName in prefabNames )
			{
				if( !this.IsReadyAnime( prefabName ) )
				{
					isReady = false;
				}
			}
			return isReady;
		}

		/// <summary>
		/// あるアニメーションがロード可能な状態かどうか
		/// </summary>
		/// <returns><c>true</c> if this instance is ready anime specified by prefabName; otherwise, <c>false</c>.</returns>
		public bool IsReadyAnime( string prefabName )
		{
            if (string.IsNullOrEmpty(prefabName))
            {
                return true;
            }
			return this.IsReadyAnime( ResourceInformationList.instance.Find( ResourceInformation.ResourceType.Animation , prefabName ) );
		}
		
		/// <summary>
		/// Same readiness rule as the other types, using the animation maps.
		/// </summary>
		public bool IsReadyAnime( ResourceInformation ri )
		{
			if( this.animeMap.ContainsKey( ri.key ) )
			{
				return true;
			}
			if( !this.readyStatusMapForAnime.ContainsKey( ri.key ) )
			{
				this.PrepareAnime( ri );
			}
			return this.readyStatusMapForAnime.ContainsKey( ri.key ) && this.readyStatusMapForAnime[ri.key];
		}
		
		public void PrepareAnimes( List<string> prefabNames )
		{
			this.PrepareAnimes( prefabNames.ToArray() );
		}
		
		public void PrepareAnimes( string[] prefabNames )
		{
			foreach (string prefabName in prefabNames)
			{
				this.PrepareAnime( prefabName );
			}
		}
		
		public void PrepareAnime( string prefabName )
		{
			ResourceInformation ri = ResourceInformationList.instance.Find( ResourceInformation.ResourceType.Animation , prefabName );
			this.PrepareAnime( ri );
		}
		
		public void PrepareAnime( ResourceInformation ri )
		{
			// IncludeBinary uses the prefab's own parts root, while AssetBundle replaces it with
			// the .prefab entry from the download. AssetArchive has no case here, so its status
			// entry stays false.
			if( this.animeMap.ContainsKey( ri.key ) )
			{
				return;
			}
			if( this.readyStatusMapForAnime.ContainsKey( ri.key ) )
			{
				return;
			}
			
			this.readyStatusMapForAnime[ri.key] = false;
            this.GetOnPrepareStart(ri).OnNext(ri);
			
			OnReserveGameObjectInstanceDelegate reserveInstanceDelegate =
				delegate( ResourceInformation resourceInformation, GameObject go )
				{
					this.animeMap[ resourceInformation.key ] = go;
					this.animeMap[ resourceInformation.key ].name = resourceInformation.name.Replace( "/", "@" );
					this.animeMap[ resourceInformation.key ].transform.SetParent( this.containerAnime.transform );
					
					this.readyStatusMapForAnime[ resourceInformation.key ] = true;
                    this.GetOnPrepareFinish(resourceInformation).OnNext(resourceInformation);
				};
			
			InstantiateAnimePrefabDelegate instantiatePrefabDelegate = 
				delegate( ResourceInformation resourceInformation , GameObject goSSPartsRoot )
				{
					GameObject go = Instantiate( Resources.Load<GameObject>( resourceInformation.prefabPath ) ) as GameObject;
					ZennoVik.Assemblies.Components.Anime a = go.GetComponent<ZennoVik.Assemblies.Components.Anime>();
					
					if( null != goSSPartsRoot ) a.goSSPartsRoot = goSSPartsRoot;

					return go;
				};

			switch( ri.loadType )
			{
			case ResourceInformation.LoadType.IncludeBinary:
				if( !this.animeMap.ContainsKey( ri.key ) )
				{
					reserveInstanceDelegate.Invoke( ri , instantiatePrefabDelegate.Invoke( ri , null ) );
					
					reserveInstanceDelegate = null;
					instantiatePrefabDelegate = null;
				}
				break;
			case ResourceInformation.LoadType.AssetBundle:
				DownloadableAsset.OnSuccessLoadDelegate onSuccess = 
					delegate( DownloadableAsset da )
					{
						// A download without a .prefab entry passes null, which keeps the parts
						// root the prefab was built with.
						reserveInstanceDelegate.Invoke( da.ri , instantiatePrefabDelegate.Invoke( da.ri , da.goSSAnimeMap.ContainsKey( ".prefab" ) ? da.goSSAnimeMap[ ".prefab" ] : null ) );
						
						reserveInstanceDelegate = null;
						instantiatePrefabDelegate = null;
					};
				DownloadableAsset.OnFailureLoadDelegate onFailure = 
					delegate( DownloadableAsset da , string errorMessage )
					{
						Debug.LogErrorFormat( "Failure to Load DownloadableAsset: [ Asset: {0}, Message: {1}]" , da.ri.baseName , errorMessage );
					};
				
				DownloadableAsset.LoadByLoadType( ri , onSuccess , onFailure );
				break;
			}
		}

		public void UnloadAnimeByKey( string key )
		{
			this.UnloadAnime( ResourceInformationList.instance.Find( key ) );
		}
		public void UnloadAnimeByName( string prefabName )
		{
			this.UnloadAnime( ResourceInformationList.instance.Find( ResourceInformation.ResourceType.Animation , prefabName ) );
		}
		
		public void UnloadAnime( ResourceInformation ri )
		{
			// Clears the template's parts root reference before destroying it. It then calls
			// Resources.UnloadUnusedAssets on every unload, and UnloadAnimeAll calls it once more
			// at the end. Remove protection is not consulted. Copies already placed under Anime
			// components are separate instances and stay.
			if( null == ri )
			{
				return;
			}

			if( this.animeMap.ContainsKey( ri.key ) )
			{
                if (this.animeMap[ri.key].HasComponent<ZennoVik.Assemblies.Components.Anime>())
                {
                    this.animeMap[ri.key].GetComponent<ZennoVik.Assemblies.Components.Anime>().goSSPartsRoot = null;
                }
				GameObject.Destroy( this.animeMap[ ri.key ] );
				this.animeMap[ ri.key ] = null;
				this.animeMap.Remove( ri.key );
			}
			if( this.readyStatusMapForAnime.ContainsKey( ri.key ) )
			{
				this.readyStatusMapForAnime.Remove( ri.key );
			}
			Resources.UnloadUnusedAssets ();

            this.GetOnPrepareStart(ri).OnCompleted();
            this.GetOnPrepareFinish(ri).OnCompleted();
		}

		public void UnloadAnimeAll()
		{
			string[] keys = new string[this.animeMap.Count];
			int i = 0;
			foreach (string key in this.animeMap.Keys)
			{
				keys[i++] = key;
			}
			foreach (string key in keys)
			{
				this.UnloadAnimeByKey( key );
			}
			Resources.UnloadUnusedAssets();
		}
		
		#endregion
		
		#region -- Audio --
		
		public void Play( string audioItemName
		                 , string audioSourceName = null
		                 , bool removeAudioItemOnFinish = true
		                 , bool loop = false
		                 , float delay = 0f
		                 , float volume = -1f
		                 , Base audioSourceAssembly = null )
		{
			// An empty source name falls back to the item name, so each such item gets its own
			// source. A negative volume means "not given": a custom volume stored for the source
			// name then applies. If none is stored, the source keeps its current volume, because
			// PlayCoroutine only sets non-negative values.
			if( string.IsNullOrEmpty( audioSourceName ) )
			{
				audioSourceName = audioItemName;
			}

			if( 0f > volume && SettingAbstract<VolumeSetting>.instance.volumeCustomMap.ContainsKey( audioSourceName ) )
			{
				volume = SettingAbstract<VolumeSetting>.instance.volumeCustomMap[audioSourceName];
			}

			StartCoroutine( this.PlayCoroutine( audioItemName , audioSourceName , removeAudioItemOnFinish , loop , delay , volume , audioSourceAssembly ) );
		}
		
		public void Play( AudioItem audioItem
		                           , string audioSourceName = null
		                           , bool removeAudioItemOnFinish = true
		                           , bool loop = false
		                           , float delay = 0f
		                           , float volume = -1f
		                           , Base audioSourceAssembly = null )
		{
			// Plays an item that already exists. Without a source name, its GameObject name is
			// used. The custom volume lookup of the string overload is not repeated here.
			StartCoroutine( this.PlayCoroutine( audioItem.name , audioItem , string.IsNullOrEmpty( audioSourceName ) ? audioItem.gameObject.name : audioSourceName , removeAudioItemOnFinish , loop , delay , volume , audioSourceAssembly ) );
		}

		public void PlayBGM( string audioItemName
                            , bool removeAudioItemOnFinish = false
		                    , float delay = 0f
		                    , float volume = -1f )
		{
            // Plays on the shared BGM source with loop on; a negative volume is replaced by the
            // BGM setting. By default the item stays cached after playback.
            if( 0f > volume )
            {
                volume = SettingAbstract<VolumeSetting>.instance.volumeBGM;
            }

			this.Play( audioItemName , "BGM" , removeAudioItemOnFinish , true , delay , volume );
		}
		
		public void PlaySE( string audioItemName
                           , bool removeAudioItemOnFinish = true
	                       , float delay = 0f
	                       , float volume = -1f )
		{
            // Plays on the shared SE source, so starting a new SE stops any SE still playing on
            // it. A negative volume takes the SE setting.
            if( 0f > volume )
            {
                volume = SettingAbstract<VolumeSetting>.instance.volumeSE;
            }

			this.Play( audioItemName , "SE" , removeAudioItemOnFinish , false , delay , volume );
		}
		
		public void PlayVoice( string audioItemName
                              , bool removeAudioItemOnFinish = true
		                      , float delay = 0f
		                      , float volume = -1f )
		{
            // Plays on the shared Voice source; a negative volume takes the voice setting.
            if( 0f > volume )
            {
                volume = SettingAbstract<VolumeSetting>.instance.volumeVoice;
            }

			this.Play( audioItemName , "Voice" , removeAudioItemOnFinish , false , delay , volume );
		}

		public void PlayRemote( string audioClipURL
                               , bool removeAudioItemOnFinish = true
		                       , bool loop = false
		                       , float delay = 0f
		                       , float volume = -1f )
        {
            // The URL serves as item key and source name, which is what StopRemote and
            // IsPlayingRemove expect.
            StartCoroutine( this.PlayRemoteCoroutine( audioClipURL , removeAudioItemOnFinish , loop , delay , volume ) );
        }

		/// <summary>
		/// 録音した音を再生する
		/// </summary>
		public void PlayRecorded( string fileName
                                 , bool removeAudioItemOnFinish = false
		                         , bool loop = false
		                         , float delay = 0f
		                         , float volume = -1f )
		{
			// Reuses an item cached under the file name. Otherwise it creates a
			// RecordableAudioItem and registers it, which also starts its load. The file name is
			// used as the source name too.
			AudioItem audioItem = null;
			if( this.audioItemMap.ContainsKey( fileName ) )
			{
				audioItem = this.audioItemMap[ fileName ].GetComponent<AudioItem>();
			}
			else
			{
				audioItem = RecordableAudioItem.CreateInstance( fileName );
				this.PrepareAudioItem( audioItem );
			}
			
			this.Play( audioItem , fileName , removeAudioItemOnFinish , loop , delay , volume );
		}
		
		public void Stop( string audioSourceName , bool withDestroy = false )
		{
			// Stops the source and marks the item it was playing as stopped. withDestroy also
			// destroys the source object and forgets it, so the next play under that name creates
			// a new AudioSource. Unknown names are ignored. A PlayCoroutine already waiting out
			// its delay is not cancelled by this and starts its clip afterwards.
			if( this.HasAudioSource( audioSourceName ) )
			{
				this.audioSourceMap[ audioSourceName ].Stop();

				if( this.playingAudioItemMap.ContainsKey( audioSourceName ) )
				{
					this.playingAudioItemMap[ audioSourceName ].isPlaying = false;
					this.playingAudioItemMap.Remove( audioSourceName );
				}
				
				if( withDestroy )
				{
					GameObject.Destroy( this.audioSourceMap[ audioSourceName ].gameObject );
					this.audioSourceMap.Remove( audioSourceName );
				}
			}
		}

		public void StopBGM()
		{
			this.Stop( "BGM" );
		}
		
		public void StopSE()
		{
			this.Stop( "SE" );
		}

		public void StopVoice()
		{
			this.Stop( "Voice" );
		}

		public void StopRemote( string audioClipURL )
		{
			this.Stop( audioClipURL , true );
		}

		public bool IsPlaying( string audioSourceName )
		{
			// Returns false while the named source does not exist, even if a play request is still
			// waiting for its clip. Once the source exists, either a pending request or an
			// actually playing source counts as playing.
			if( !this.HasAudioSource( audioSourceName ) )
			{
				return false;
			}
			return ( this.hasPreparePlay.ContainsKey( audioSourceName ) && this.hasPreparePlay[audioSourceName] ) || this.audioSourceMap[audioSourceName].isPlaying;
		}

		public bool IsPlayingBGM()
		{
			return this.IsPlaying( "BGM" );
		}

		public bool IsPlayingSE()
		{
			return this.IsPlaying( "SE" );
		}

		public bool IsPlayingVoice()
		{
			return this.IsPlaying( "Voice" );
		}

		public bool IsPlayingRemove( string audioClipURL )
		{
			// Checks the source named by the URL, as PlayRemote creates it.
			return this.IsPlaying( audioClipURL );
		}

		public bool IsReadyAudioItems( List<string> names )
		{
			return this.IsReadyAudioItems( names.ToArray() );
		}
		
		/// <summary>
		/// Checks every name without stopping early, so all listed items start preparing.
		/// </summary>
		public bool IsReadyAudioItems( string[] names )
		{
			bool isReady = true;
			foreach( string name in names )
			{
				if( !this.IsReadyAudioItem( name ) )
				{
					isReady = false;
				}
			}
			return isReady;
		}
		
		public bool IsReadyAudioItem( string name )
		{
            if (string.IsNullOrEmpty(name))
            {
                return true;
            }
			return this.IsReadyAudioItem( ResourceInformationList.instance.Find( ResourceInformation.ResourceType.AudioItem , name ) );
		}
		
		public bool IsReadyAudioItem( ResourceInformation ri )
		{
			// Same readiness rule as the other types, using the audio item maps.
			if( this.audioItemMap.ContainsKey( ri.key ) )
			{
				return true;
			}
			if( !this.readyStatusMapForAudioItem.ContainsKey( ri.key ) )
			{
				this.PrepareAudioItem( ri );
			}
			return this.readyStatusMapForAudioItem.ContainsKey( ri.key ) && this.readyStatusMapForAudioItem[ri.key];
		}
		
		public void PrepareAudioItems( List<string> nameList )
		{
			this.PrepareAudioItems( nameList.ToArray() );
		}
		
		public void PrepareAudioItems( string[] nameList )
		{
			foreach (string name in nameList)
			{
				this.PrepareAudioItem( name );
			}
		}
		
		public void PrepareAudioItem( string name )
		{
			this.PrepareAudioItem( ResourceInformationList.instance.Find( ResourceInformation.ResourceType.AudioItem , name ) );
		}
		
		/// <summary>
		/// 録音された音のオーディオ素材を準備します
		/// </summary>
		public void PrepareAudioItem( AudioItem audioItem )
		{
			// これが実行されるときには、audioItemが生成済みでなければおかしい
			this.audioItemMap[ audioItem.name ] = audioItem.gameObject;
			// Keyed by the item's name rather than a resource key, and marked ready at once. A
			// RecordableAudioItem that has not finished loading is told to load, and PlayCoroutine
			// then waits for its audio clip.
			this.audioItemMap[ audioItem.name ].transform.SetParent( this.containerAudioItem.transform );

			if( audioItem is RecordableAudioItem && !(audioItem as RecordableAudioItem).hasCompleteLoad )
			{
				(audioItem as RecordableAudioItem).Load();
			}
			
			this.readyStatusMapForAudioItem[audioItem.name] = true;
		}
		
		public void PrepareAudioItem( ResourceInformation ri )
		{
			// Same flow as the image types. Downloads supply the clip under the .mp3 key, while
			// IncludeBinary keeps the clip set on the prefab's AudioItem.
			if( this.audioItemMap.ContainsKey( ri.key ) )
			{
				return;
			}
			if( this.readyStatusMapForAudioItem.ContainsKey( ri.key ) )
			{
				return;
			}
			
			this.readyStatusMapForAudioItem[ ri.key ] = false;
            this.GetOnPrepareStart(ri).OnNext(ri);
			
			OnReserveGameObjectInstanceDelegate reserveInstanceDelegate =
				delegate( ResourceInformation resourceInformation, GameObject go )
				{
					this.audioItemMap[ resourceInformation.key ] = go;
					this.audioItemMap[ resourceInformation.key ].name = resourceInformation.name.Replace( "/", "@" );
					this.audioItemMap[ resourceInformation.key ].transform.SetParent( this.containerAudioItem.transform );
					
					this.readyStatusMapForAudioItem[ resourceInformation.key ] = true;
                    this.GetOnPrepareFinish(resourceInformation).OnNext(resourceInformation);
				};
			
			InstantiateAudioItemPrefabDelegate instantiatePrefabDelegate = 
				delegate( ResourceInformation resourceInformation , AudioClip audioClip )
				{
					GameObject go = Instantiate( Resources.Load<GameObject>( resourceInformation.prefabPath ) ) as GameObject;
					AudioItem ai = go.GetComponent<AudioItem>();
					
					if( null != audioClip ) ai.audioClip = audioClip;

					return go;
				};

			switch( ri.loadType )
			{
			case ResourceInformation.LoadType.IncludeBinary:
				if( !this.audioItemMap.ContainsKey( ri.key ) )
				{
					reserveInstanceDelegate.Invoke( ri , instantiatePrefabDelegate.Invoke( ri , null ) );
				}
                break;
			case ResourceInformation.LoadType.AssetArchive:
			case ResourceInformation.LoadType.AssetBundle:
				DownloadableAsset.OnSuccessLoadDelegate onSuccess = 
					delegate( DownloadableAsset da )
					{
						// Without an .mp3 clip in the download, the prefab's own clip is kept.
						reserveInstanceDelegate.Invoke( da.ri , instantiatePrefabDelegate.Invoke( da.ri , da.audioClipMap.ContainsKey( ".mp3" ) ? da.audioClipMap[ ".mp3" ] : null ) );
						
						reserveInstanceDelegate = null;
						instantiatePrefabDelegate = null;
					};
				DownloadableAsset.OnFailureLoadDelegate onFailure = 
					delegate( DownloadableAsset da , string errorMessage )
					{
						Debug.LogErrorFormat( "Failure to Load DownloadableAsset: [ Asset: {0}, Message: {1}]" , da.ri.baseName , errorMessage );
					};
				
				DownloadableAsset.LoadByLoadType( ri , onSuccess , onFailure );
				break;
			}
		}
		
		/// <summary>
		/// The BGM, SE and Voice variants unload by item name in the same way; the category does
		/// not change the lookup.
		/// </summary>
		public void UnloadAudioClipBGM( string audioItemName )
		{
			this.UnloadAudioClipByName( audioItemName );
		}
		
		public void UnloadAudioClipSE( string audioItemName )
		{
			this.UnloadAudioClipByName( audioItemName );
		}

		public void UnloadAudioClipVoice( string audioItemName )
		{
			this.UnloadAudioClipByName( audioItemName );
		}
		
		public void UnloadAudioClipByKey( string key )
		{
			// Keys unknown to ResourceInformationList are skipped, which leaves their items in
			// audioItemMap.
			if( ResourceInformationList.instance.Exists( key ) )
			{
				this.UnloadAudioClip( ResourceInformationList.instance.Find( key ) );
			}
		}
		public void UnloadAudioClipByName( string name )
		{
			this.UnloadAudioClip( ResourceInformationList.instance.Find( ResourceInformation.ResourceType.AudioItem , name ) );
		}
		
		public void UnloadAudioClip( ResourceInformation ri )
		{
			// Drops the status entry first, then refuses to destroy any item still assigned to a
			// source in playingAudioItemMap. In that case the item stays cached and its subjects
			// stay open, and because the map still holds it, IsReadyAudioItem keeps reporting it
			// ready. Otherwise it destroys the item and completes both subjects.
			if( null == ri )
			{
				return;
			}

			if( this.readyStatusMapForAudioItem.ContainsKey( ri.key ) )
			{
				this.readyStatusMapForAudioItem.Remove( ri.key );
			}
			
			if( this.audioItemMap.ContainsKey( ri.key ) )
			{
				foreach( KeyValuePair<string,AudioItem> kvp in this.playingAudioItemMap )
				{
					if( null != kvp.Value && kvp.Value.gameObject == this.audioItemMap[ ri.key ] )
					{
						return;
					}
				}

				GameObject.Destroy( this.audioItemMap[ ri.key ] );
				this.audioItemMap[ ri.key ] = null;
				this.audioItemMap.Remove( ri.key );

                this.GetOnPrepareStart(ri).OnCompleted();
                this.GetOnPrepareFinish(ri).OnCompleted();
			}
		}
		
		public void UnloadAudioClipAll()
		{
			// Keys are copied before unloading because UnloadAudioClipByKey removes entries from
			// audioItemMap.
			string[] keys = new string[this.audioItemMap.Count];

			int i = 0;
			foreach (string key in this.audioItemMap.Keys)
			{
				keys[i++] = key;
			}
			
			foreach (string key in keys)
			{
				this.UnloadAudioClipByKey( key );
			}
            Resources.UnloadUnusedAssets();
		}

		
		public void UnloadUnusedAudioSource( bool force = false )
		{
			// Without force, the BGM, SE and Voice sources are kept, and any other source is
			// removed once it is neither playing nor looping. With force, every source is stopped
			// and destroyed. Keys are collected before calling Stop because Stop removes entries
			// from audioSourceMap. Example: after a one-shot on source "click" ends, a later call
			// destroys "click", while "BGM" survives even when silent.
			List<string> keyToDelete = new List<string>();

			List<string> exceptionList = new List<string>(){ "BGM" , "SE" , "Voice" };
			
			foreach( string key in this.audioSourceMap.Keys )
			{
				if( !force && exceptionList.Contains( key ) )
				{
					continue;
				}
				
				if( force || ( !this.audioSourceMap[key].isPlaying && !this.audioSourceMap[key].loop ) )
				{
					keyToDelete.Add( key );
				}
			}

			foreach (string keyString in keyToDelete)
			{
				this.Stop( keyString , true );
			}
		}

		public AudioSource GetAudioSource( string audioSourceName , bool createIfNotExists = false )
		{
			// Returns null for an unknown name unless createIfNotExists is set; in that case the
			// source is built and registered the same way a play would build it.
			if( !this.HasAudioSource( audioSourceName ) )
			{
				if( createIfNotExists )
				{
					this.audioSourceMap[ audioSourceName ] = this.GetComponentAudioSource( audioSourceName );
					return this.audioSourceMap[ audioSourceName ];
				}
				return null;
			}
			return this.audioSourceMap[ audioSourceName ];
		}
		#endregion

		#region -- Coroutine --
		
		/// <summary>
		/// Waits each frame for the item's clip, which covers recorded items still loading. The
		/// AudioSource comes from audioSourceAssembly's GameObject when one is given, added there
		/// once. Otherwise it comes from the named source, created if missing. With neither, the
		/// coroutine throws ZennoVikException. audioSourceName is still the key for
		/// playingAudioItemMap and hasPreparePlay in the assembly case.
		/// </summary>
		private IEnumerator PlayCoroutine( string key
		                                  , AudioItem audioItem
		                                  , string audioSourceName
		                                  , bool removeAudioItemOnFinish = true
		                                  , bool loop = false
		                                  , float delay = 0f
		                                  , float volume = -1f
		                                  , Base audioSourceAssembly = null )
		{
			while( null == audioItem.audioClip )
			{
				yield return null;
			}

			AudioSource audioSource;
			if( null != audioSourceAssembly )
			{
                audioSource = audioSourceAssembly.gameObject.AddComponentOnce<AudioSource>();
			}
			else if( !string.IsNullOrEmpty( audioSourceName ) )
			{
				// The named source is written back to the map each time, creating it on first use.
				this.audioSourceMap[ audioSourceName ] = this.GetComponentAudioSource( audioSourceName );
				audioSource = this.audioSourceMap[ audioSourceName ];
			}
			else
			{
				throw new ZennoVikException("Could not determinate AudioSource.");
			}

            // counterParallelPlay counts overlapping plays of one item. It is raised before the
            // delay, so a pending play also keeps an earlier, finishing play from removing the
            // item.
            audioItem.counterParallelPlay++;
			if( 0 != delay )
			{
				yield return new WaitForSeconds( delay );
			}

			// A source that is still playing is stopped first, which also marks the item it was
			// playing as no longer playing.
			if( audioSource.isPlaying )
			{
				this.Stop( audioSourceName );
			}
			if( null != audioSource.clip )
			{
				audioSource.clip = null;
			}
			audioSource.clip = audioItem.audioClip;
			audioSource.loop = loop;
			// A negative volume leaves the source volume as it was.
			if( 0f <= volume )
			{
				audioSource.volume = volume;
			}
            audioSource.Play();
            audioItem.isPlaying = true;
			this.playingAudioItemMap[ audioSourceName ] = audioItem;

			this.hasPreparePlay[ audioSourceName ] = false;

			if( null == audioItem || null == audioItem.audioClip )
			{
				yield break;
			}

			// Non-looping plays wait for the clip length, then lower the counter. The item is
			// destroyed only when removeAudioItemOnFinish is set and no other play of it remains.
			// Example: two overlapping SE plays of one item raise the counter to 2; the first to
			// finish lowers it to 1 and keeps the item, and the second lowers it to 0 and destroys
			// it. Looping plays skip this block, so the counter is not lowered here.
			if( !loop )
			{
                yield return new WaitForSeconds(audioItem.audioClip.length);
                audioItem.isPlaying = false;
                audioItem.counterParallelPlay--;

				if( removeAudioItemOnFinish && this.audioItemMap.ContainsKey( key ) && 0 >= audioItem.counterParallelPlay )
				{
					GameObject.Destroy( this.audioItemMap[ key ] );
					this.audioItemMap[ key ] = null;
					this.audioItemMap.Remove( key );
					if( null != audioSource && audioSource.clip == audioItem.audioClip )
					{
						audioSource.clip = null;
					}
				}
				// Removing the status entry lets a later request prepare the item again once its
				// instance is gone. While the instance stays in audioItemMap, IsReadyAudioItem
				// still reports it ready.
				if( this.readyStatusMapForAudioItem.ContainsKey( key ) )
				{
					this.readyStatusMapForAudioItem.Remove( key );
				}
			}

            // Non-forced cleanup runs after every play. Any custom-named source that is no longer
            // playing and not looping is destroyed here, while a looping source that is still
            // playing is kept.
            this.UnloadUnusedAudioSource();
			yield break;
		}

		/// <summary>
		/// Marks the source as pending before waiting, so IsPlaying sees the request. It polls
		/// readiness every 0.01 s, which prepares the item on the first poll, then runs the main
		/// coroutine and waits for it to end.
		/// </summary>
		private IEnumerator PlayCoroutine( string audioItemName
		                                  , string audioSourceName
		                                  , bool removeAudioItemOnFinish = true
		                                  , bool loop = false
		                                  , float delay = 0f
		                                  , float volume = -1f
		                                  , Base audioSourceAssembly = null )
		{
			ResourceInformation ri = ResourceInformationList.instance.Find( ResourceInformation.ResourceType.AudioItem , audioItemName );

			this.hasPreparePlay [ audioSourceName ] = true;

			while( !this.IsReadyAudioItem( audioItemName ) )
			{
				yield return new WaitForSeconds( 0.01f );
			}

			AudioItem audioItem = this.audioItemMap[ ri.key ].GetComponent<AudioItem>();
			yield return StartCoroutine( this.PlayCoroutine( ri.key , audioItem , audioSourceName , removeAudioItemOnFinish , loop , delay , volume , audioSourceAssembly ) );
		}

        /// <summary>
        /// Downloads the clip with WWW and wraps it in a new AudioItem GameObject named after the
        /// URL, with "/" replaced by "@". It registers that object under the URL as if it had been
        /// prepared, and the URL also serves as the source name.
        /// </summary>
        private IEnumerator PlayRemoteCoroutine(string audioClipURL
                                               , bool removeAudioItemOnFinish = true
		                                       , bool loop = false
		                                       , float delay = 0f
		                                       , float volume = -1f )
        {
			string key = audioClipURL;
			this.hasPreparePlay [ key ] = true;
            
			using (WWW www_ = new WWW(audioClipURL))
			{
				yield return www_;
				
				GameObject go = new GameObject(key);
				AudioItem audioItem = go.AddComponent<AudioItem>();
				audioItem.audioClip = www_.GetAudioClip();
				audioItem.counterParallelPlay++;
				this.audioItemMap[key] = go;
				this.audioItemMap[key].name = key.Replace("/", "@");
				this.audioItemMap[key].transform.SetParent(this.containerAudioItem.transform);
				
				this.readyStatusMapForAudioItem[key] = true;
				
				yield return StartCoroutine( this.PlayCoroutine( key , audioItem , key , removeAudioItemOnFinish , loop , delay , volume ) );
			}
        }

		#endregion
		
		#region -- Utils --

		/// <summary>
		/// Returns the existing AudioSource for the name, or creates a GameObject with one under
		/// the AudioSources container. A new source is routed to the first mixer group matching its
		/// name when the default mixer exists and has a Master/&lt;name&gt; group. A source named
		/// BGM gets loop set on every call, and PlayCoroutine sets loop again afterwards.
		/// </summary>
		private AudioSource GetComponentAudioSource( string audioSourceName )
		{
			AudioSource audioSource;
			if( HasAudioSource( audioSourceName ) )
			{
				audioSource = this.audioSourceMap[ audioSourceName ].GetComponent<AudioSource>();
			}
			else
			{
				GameObject go = new GameObject( audioSourceName );
				audioSource = go.AddComponent<AudioSource>();
				go.transform.SetParent( this.containerAudioSource.transform );
				if( null != audioMixerGroup && null != this.audioMixerGroup.audioMixer.FindMatchingGroups( StringExtension.Sprintf( "Master/{0}" , audioSourceName ) ) && 0 < this.audioMixerGroup.audioMixer.FindMatchingGroups( StringExtension.Sprintf( "Master/{0}" , audioSourceName ) ).Length )
				{
					AudioMixerGroup[] matchingGroups = this.audioMixerGroup.audioMixer.FindMatchingGroups( audioSourceName );
					audioSource.outputAudioMixerGroup = matchingGroups[0];
				}
			}
			if( "BGM" == audioSourceName )
			{
				audioSource.loop = true;
			}
			return audioSource;
		}

		private bool HasAudioSource( string audioSourceName )
		{
			// A map entry whose AudioSource was destroyed counts as absent, because Unity's null
			// comparison treats destroyed objects as null.
			return this.audioSourceMap.ContainsKey( audioSourceName ) && null != this.audioSourceMap[ audioSourceName ];
		}
		
		#region -- ReferenceCounter --
		
		/// <summary>
		/// Null resources are ignored. On first use the entry is created at 0 and then raised to 1.
		/// </summary>
		public void IncrementReferenceCounter( ResourceInformation ri )
		{
			if( null == ri )
			{
				return;
			}

			if( null == this.referenceCounterMap )
			{
				this.referenceCounterMap = new Dictionary<ResourceInformation, int >();
			}

            if (!this.referenceCounterMap.ContainsKey(ri))
			{
				this.referenceCounterMap[ri] = 0;
			}

			this.referenceCounterMap[ri]++;
		}
		
		/// <summary>
		/// Unknown resources are ignored. When the count reaches zero or below, the resource is
		/// unloaded by type (audio items have no case) and the count is reset to 0. Example: two
		/// Images share a sheet, giving a count of 2; the first decrement leaves 1, and the second
		/// reaches 0 and calls UnloadSpriteSheet, which still honours remove protection.
		/// </summary>
		public void DecrementReferenceCounter( ResourceInformation ri )
		{
			if( null == ri )
			{
				return;
			}

			if( null == this.referenceCounterMap )
			{
				this.referenceCounterMap = new Dictionary<ResourceInformation, int >();
			}

            if (!this.referenceCounterMap.ContainsKey(ri))
			{
				return;
			}

			this.referenceCounterMap[ri]--;

			if( 0 >= this.referenceCounterMap[ri] )
			{
                switch (ri.resourceType)
                {
                    case ResourceInformation.ResourceType.SpriteSheet:
                        this.UnloadSpriteSheet(ri);
						break;
                    case ResourceInformation.ResourceType.RawImage:
                        this.UnloadRawImage(ri);
						break;
                    case ResourceInformation.ResourceType.Particle:
                        this.UnloadParticle(ri);
						break;
                    case ResourceInformation.ResourceType.Animation:
                        this.UnloadAnime(ri);
						break;
				}
				this.referenceCounterMap[ri] = 0;
			}
		}

        /// <summary>
        /// Unloads every counted resource at zero or below that is not protected. Those entries are
        /// reset to 0 after the loop, so the dictionary being enumerated is not written inside it,
        /// and they stay in the map. Resources never loaded through a counting coroutine are not in
        /// the map and are not touched.
        /// </summary>
        public void UnloadUnusedResources()
        {
            List<ResourceInformation> keysToRemove = new List<ResourceInformation>();
            foreach (KeyValuePair<ResourceInformation, int> referenceCounterInfo in this.referenceCounterMap)
            {
				if( 0 >= referenceCounterInfo.Value )
				{
					if( !this.removeProtectionMap.ContainsKey( referenceCounterInfo.Key ) || !this.removeProtectionMap[ referenceCounterInfo.Key ] )
					{
						switch( referenceCounterInfo.Key.resourceType )
						{
						case ResourceInformation.ResourceType.SpriteSheet:
							this.UnloadSpriteSheet( referenceCounterInfo.Key );
							break;
                        case ResourceInformation.ResourceType.RawImage:
							this.UnloadRawImage( referenceCounterInfo.Key );
							break;
						case ResourceInformation.ResourceType.Particle:
							this.UnloadParticle( referenceCounterInfo.Key );
							break;
						case ResourceInformation.ResourceType.Animation:
							this.UnloadAnime( referenceCounterInfo.Key );
							break;
						}
						keysToRemove.Add( referenceCounterInfo.Key );
					}
				}
            }

            foreach (ResourceInformation keyToRemove in keysToRemove)
            {
                this.referenceCounterMap[keyToRemove] = 0;
            }

			Resources.UnloadUnusedAssets ();
        }

		#endregion

		public void Clear()
		{
			// Releases sprite sheets, raw images and audio items; particles and animations stay
			// loaded.
			this.UnloadSpriteSheetAll();
			this.UnloadRawImageAll();
			this.UnloadAudioClipAll();
		}
        // ゲーム終了
        public void OnDestroy()
        {
            // Unity calls OnDestroy when this component is destroyed. It unloads zero-count
            // resources and forcibly destroys every audio source, including BGM, SE and Voice.
            this.UnloadUnusedResources();
            this.UnloadUnusedAudioSource(true);
        }

		#endregion
	}
}
