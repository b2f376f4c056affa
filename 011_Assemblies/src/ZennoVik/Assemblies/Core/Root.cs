/*
 * Root is the scene-level component that registers itself as the static current root on Awake. It
 * finds the 2D and 3D cameras by scene path, creates its input and raycast helpers on first use,
 * and keeps each shown Container in a map keyed by the container type's full name. Each show, hide
 * or toggle request starts a coroutine that runs optional hook delegates around the change. "On"
 * hooks return a number of seconds that is then awaited, and "wait" hooks are polled once per
 * frame until they return false. Volatile hooks are cleared after the step that uses them, the
 * others persist, and a toggle hides one container before showing another and refuses to start
 * while a toggle is running.
 */
namespace ZennoVik.Assemblies.Core
{

	using System.Collections;
	using System.Collections.Generic;
	using UnityEngine;

	using ZennoVik.Assemblies;
	using ZennoVik.Assemblies.Components;
	using ZennoVik.Libraries;

	public class Root : Base
	{
		/// <summary>
		/// Assigned in Awake; Text and the ChildLock close button reach the root through
		/// currentRoot.
		/// </summary>
		private static	Root	_currentRoot	= null;

		/// <summary>
		/// The value an "on" hook returns is passed to WaitForSeconds, so returning 0.75 delays the
		/// next step of the coroutine by 0.75 seconds.
		/// </summary>
		public	delegate float	OnChangeContainerDelegate();
		public	OnChangeContainerDelegate onBeforeShowContainerDelegate;
		public	OnChangeContainerDelegate onAfterShowContainerDelegate;
		public	OnChangeContainerDelegate onBeforeHideContainerDelegate;
		public	OnChangeContainerDelegate onAfterHideContainerDelegate;
		public	OnChangeContainerDelegate onBeforeToggleContainerDelegate;
		public	OnChangeContainerDelegate onAfterToggleContainerDelegate;
		/// <summary>
		/// Volatile "on" hooks are one-shot: the coroutine sets the field to null right after its
		/// step, so they must be assigned again before every call that needs them.
		/// </summary>
		public	OnChangeContainerDelegate onBeforeShowContainerVolatileDelegate;
		public	OnChangeContainerDelegate onAfterShowContainerVolatileDelegate;
		public	OnChangeContainerDelegate onBeforeHideContainerVolatileDelegate;
		public	OnChangeContainerDelegate onAfterHideContainerVolatileDelegate;
		public	OnChangeContainerDelegate onBeforeToggleContainerVolatileDelegate;
		public	OnChangeContainerDelegate onAfterToggleContainerVolatileDelegate;
		/// <summary>
		/// A "wait" hook is called once per frame, and the coroutine stays on that step for as long
		/// as it returns true; a null hook is skipped.
		/// </summary>
		public	delegate bool			WaitChangeContainerDelegate();
		public	WaitChangeContainerDelegate	waitBeforeShowContainerDelegate;
		public	WaitChangeContainerDelegate	waitAfterShowContainerDelegate;
		public	WaitChangeContainerDelegate	waitBeforeHideContainerDelegate;
		public	WaitChangeContainerDelegate	waitAfterHideContainerDelegate;
		public	WaitChangeContainerDelegate	waitBeforeToggleContainerDelegate;
		public	WaitChangeContainerDelegate	waitAfterToggleContainerDelegate;
		/// <summary>
		/// Volatile wait hooks are likewise set to null after the step that polls them.
		/// </summary>
		public	WaitChangeContainerDelegate	waitBeforeShowContainerVolatileDelegate;
		public	WaitChangeContainerDelegate	waitAfterShowContainerVolatileDelegate;
		public	WaitChangeContainerDelegate	waitBeforeHideContainerVolatileDelegate;
		public	WaitChangeContainerDelegate	waitAfterHideContainerVolatileDelegate;
		public	WaitChangeContainerDelegate	waitBeforeToggleContainerVolatileDelegate;
		public	WaitChangeContainerDelegate	waitAfterToggleContainerVolatileDelegate;

		/// <summary>
		/// True from the start of ToggleContainerCoroutine until its last step; a toggle requested
		/// in the meantime exits at once without running any hooks.
		/// </summary>
		private bool		_isToggling;
		private Panel		_rootPanel;
		/// <summary>
		/// Keys are typeof(T).FullName, so the map holds at most one instance per container type.
		/// </summary>
		private	Dictionary<string, Container>	_containerMap = new Dictionary<string, Container>();
		private	KeyEventManager				_keyEventManager;
		private	CanvasResizer		_canvasResizer;
		private RectRaycaster		_rectRaycaster;
		private	Camera				_camera2D;
		private	Camera				_camera3D;
		private	ScreenOrientation	_screenOrientation = ScreenOrientation.LandscapeLeft;

		public bool isToggling
		{
			get { return _isToggling; }
		}

		public static Root currentRoot
		{
			get { return Root._currentRoot; }
			set { if (Root._currentRoot != value) { Root._currentRoot = value; } }
		}

		public Panel rootPanel
		{
			get { return _rootPanel; }
		}

		public Dictionary<string, Container> containerMap
		{
			get { return _containerMap; }
			set { if (_containerMap != value) { _containerMap = value; } }
		}

		public KeyEventManager keyEventManager
		{
			get
			{
				// Created on first access and then kept for the root's lifetime.
				if (_keyEventManager == null) { _keyEventManager = new KeyEventManager(); }
				return _keyEventManager;
			}
			private set
			{
			}
		}

		public CanvasResizer canvasResizer
		{
			get { return _canvasResizer; }
			set { if (_canvasResizer != value) { _canvasResizer = value; } }
		}

		public RectRaycaster rectRaycaster
		{
			get
			{
				if (null == _rectRaycaster)
				{
					// On first use the raycaster is attached to the 2D camera's GameObject, so
					// camera2D must already resolve to a camera.
					_rectRaycaster = camera2D.gameObject.AddComponentOnce<RectRaycaster>();
				}
				return _rectRaycaster;
			}
			set { if (_rectRaycaster != value) { _rectRaycaster = value; } }
		}

		public Vector2 screenDimension
		{
			get
			{
				// The canvas size comes from the RectTransform of the resizer's canvas object;
				// when the resizer, its canvas or that RectTransform is missing, the result is (0,
				// 0).
				if (null != canvasResizer && null != canvasResizer.goCanvas && canvasResizer.goCanvas.HasComponent<RectTransform>())
				{
					return canvasResizer.goCanvas.GetComponent<RectTransform>().sizeDelta;
				}
				return Vector2.zero;
			}
		}

		public ScreenOrientation screenOrientation
		{
			get
			{
				return _screenOrientation;
			}

			set
			{
				if (_screenOrientation != value)
				{
					_screenOrientation = value;
				}
			}
		}

		public Camera camera2D
		{
			get
			{
				// The lookup runs only while nothing is cached, and a null result is tried again
				// on the next access. Both paths are checked in order, so a camera under
				// Root2D/Camera replaces one found under Root/Camera when both exist.
				if (null == _camera2D)
				{
					if (null != GameObject.Find("Root/Camera") && null != GameObject.Find("Root/Camera").GetComponent<Camera>())
					{
						_camera2D = GameObject.Find("Root/Camera").GetComponent<Camera>();
					}
					if (null != GameObject.Find("Root2D/Camera") && null != GameObject.Find("Root2D/Camera").GetComponent<Camera>())
					{
						_camera2D = GameObject.Find("Root2D/Camera").GetComponent<Camera>();
					}
				}
				return _camera2D;
			}
		}

		public Camera camera3D
		{
			get
			{
				// The 3D camera is looked up only under Root3D/Camera and is retried on each
				// access until found.
				if (null == _camera3D)
				{
					if (null != GameObject.Find("Root3D/Camera") && null != GameObject.Find("Root3D/Camera").GetComponent<Camera>())
					{
						_camera3D = GameObject.Find("Root3D/Camera").GetComponent<Camera>();
					}
				}
				return _camera3D;
			}
		}

		#region - MonoBehaviour

		public override void Awake()
		{
			// Besides registering as current root, Awake fixes frame pacing to one vertical sync
			// per frame with a 60 fps target.
			base.Awake();
			ZennoVik.Utilities.Application.InitializeStaticField();
			Root.currentRoot = this;
			QualitySettings.vSyncCount = 1;
			UnityEngine.Application.targetFrameRate = 60;
		}

		public override void Prepare ()
		{
			base.Prepare ();

			// These steps are appended after the base class's steps, in order: create the root
			// panel, bind it, wait for it to perform, then attach a CanvasResizer.
			onPrepareDelegateList.Add(delegate
			{
				Panel.CreateRootPanel();
				return true;
			});
			onPrepareDelegateList.Add(delegate
			{
				// Reports false until Root/Canvas exists and carries a Panel, so _rootPanel is
				// bound only once that panel is present.
				if (null == GameObject.Find("Root/Canvas") || !GameObject.Find("Root/Canvas").HasComponent<Panel>())
				{
					return false;
				}
				_rootPanel = GameObject.Find("Root/Canvas").GetComponent<Panel>();
				return true;
			});
			onPrepareDelegateList.Add(delegate
			{
				// Relies on the previous step having set _rootPanel; it becomes true once the root
				// panel reports performed.
				return rootPanel.performed;
			});

			onPrepareDelegateList.Add(delegate
			{
				// A resizer is attached only when none was assigned earlier through the
				// canvasResizer setter.
				if (null == canvasResizer)
				{
					canvasResizer = gameObject.AddComponentOnce<CanvasResizer>();
				}
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}

		public override void OnDestroy()
		{
			base.OnDestroy();
			// The loader's unload calls for sprite sheets, raw images, audio clips, animes and
			// particles run only if a ResourceLoader instance still exists.
			if (null != ResourceLoader.instance)
			{
				ResourceLoader.instance.UnloadSpriteSheetAll();
				ResourceLoader.instance.UnloadRawImageAll();
				ResourceLoader.instance.UnloadAudioClipAll();
				ResourceLoader.instance.UnloadAnimeAll();
				ResourceLoader.instance.UnloadParticleAll();
			}
		}

		#endregion

		#region - Container

		/**
		 * コンテナ取得
		 */
		public T GetContainer<T>() where T : Container
		{
			// For GetContainer<ZennoVik.UI.Dialog.Container>() the key is
			// "ZennoVik.UI.Dialog.Container", the same key the show coroutine stores under.
			string key = typeof(T).FullName;
			if (!this.containerMap.ContainsKey(key))
			{
				// Null when the type has never been shown or has since been hidden.
				return null;
			}
			return (T)this.containerMap[key];
		}

		public void ShowContainer<T>() where T : Container
		{
			// Returns at once; the container is created only after the before hooks finish, so
			// GetContainer<T> can still return null right after this call.
			StartCoroutine(ShowContainerCoroutine<T>());
		}
		/// <summary>
		/// Order: persistent then volatile before-delay, persistent then volatile before-wait,
		/// create the container, volatile then persistent after-wait, volatile then persistent
		/// after-delay.
		/// </summary>
		private IEnumerator ShowContainerCoroutine<T>() where T : Container
		{
			if (null != onBeforeShowContainerDelegate)
			{
				yield return new WaitForSeconds(onBeforeShowContainerDelegate());
			}
			if (null != onBeforeShowContainerVolatileDelegate)
			{
				yield return new WaitForSeconds(onBeforeShowContainerVolatileDelegate());
			}
			onBeforeShowContainerVolatileDelegate = null;

			while (null != waitBeforeShowContainerDelegate && waitBeforeShowContainerDelegate()) { yield return 0; }
			while (null != waitBeforeShowContainerVolatileDelegate && waitBeforeShowContainerVolatileDelegate()) { yield return 0; }
			waitBeforeShowContainerVolatileDelegate = null;

			string containerName = typeof(T).FullName;
			if (!containerMap.ContainsKey(containerName))
			{
				// Created only when absent, so showing a type that is already shown runs every
				// hook but keeps the existing instance.
				containerMap[containerName] = Instantiate<T>();
			}

			while (null != waitAfterShowContainerVolatileDelegate && waitAfterShowContainerVolatileDelegate()) { yield return 0; }
			waitAfterShowContainerVolatileDelegate = null;
			while (null != waitAfterShowContainerDelegate && waitAfterShowContainerDelegate()) { yield return 0; }

			if (null != onAfterShowContainerVolatileDelegate)
			{
				yield return new WaitForSeconds(onAfterShowContainerVolatileDelegate());
			}
			onAfterShowContainerVolatileDelegate = null;
			if (null != onAfterShowContainerDelegate)
			{
				yield return new WaitForSeconds(onAfterShowContainerDelegate());
			}
		}

		public void HideContainer<T>() where T : Container
		{
			StartCoroutine(HideContainerCoroutine<T>());
		}
		/// <summary>
		/// Same phases as the show coroutine, but in the after phase the persistent hook runs
		/// before the volatile one for both the waits and the delays.
		/// </summary>
		private IEnumerator HideContainerCoroutine<T>() where T : Container
		{
			if (null != onBeforeHideContainerDelegate)
			{
				yield return new WaitForSeconds(onBeforeHideContainerDelegate());
			}
			if (null != onBeforeHideContainerVolatileDelegate)
			{
				yield return new WaitForSeconds(onBeforeHideContainerVolatileDelegate());
			}
			onBeforeHideContainerVolatileDelegate = null;

			while (null != waitBeforeHideContainerDelegate && waitBeforeHideContainerDelegate()) { yield return 0; }
			while (null != waitBeforeHideContainerVolatileDelegate && waitBeforeHideContainerVolatileDelegate()) { yield return 0; }
			waitBeforeHideContainerVolatileDelegate = null;

			string containerName = typeof(T).FullName;
			if (containerMap.ContainsKey(containerName))
			{
				// The GameObject of each Base component under the container is destroyed, then the
				// container's own; the key is then removed so a later show builds a fresh
				// instance. Hiding a type that is not in the map only runs the hooks.
				foreach (Base child in containerMap[containerName].GetComponentsInChildren<Base>())
				{
					Destroy(child.gameObject);
				}
				Destroy(containerMap[containerName].gameObject);
				containerMap[containerName] = null;
				containerMap.Remove(containerName);
			}

			while (null != waitAfterHideContainerDelegate && waitAfterHideContainerDelegate()) { yield return 0; }
			while (null != waitAfterHideContainerVolatileDelegate && waitAfterHideContainerVolatileDelegate()) { yield return 0; }
			waitAfterHideContainerVolatileDelegate = null;

			if (null != onAfterHideContainerDelegate)
			{
				yield return new WaitForSeconds(onAfterHideContainerDelegate());
			}
			if (null != onAfterHideContainerVolatileDelegate)
			{
				yield return new WaitForSeconds(onAfterHideContainerVolatileDelegate());
			}
			onAfterHideContainerVolatileDelegate = null;
		}

		/// <summary>
		/// Defaults: resources are unloaded during the toggle, and the toggle waits until the new
		/// container has performed.
		/// </summary>
		public virtual void ToggleContainer<T1, T2>() where T1 : Container where T2 : Container
		{
			ToggleContainer<T1, T2>(true);
		}
		public void ToggleContainer<T1, T2>(bool removeImageOnToggle) where T1 : Container where T2 : Container
		{
			ToggleContainer<T1, T2>(removeImageOnToggle, true);
		}
		public void ToggleContainer<T1, T2>(bool removeImageOnToggle, bool waitForCompletePerform) where T1 : Container where T2 : Container
		{
			StartCoroutine(ToggleContainerCoroutine<T1, T2>(removeImageOnToggle, waitForCompletePerform));
		}
		/// <summary>
		/// Order: before hooks, hide T2 and wait for it, start hiding any ChildLock or Dialog
		/// container, unload resources if asked, show T1 and wait for it, then the after hooks.
		/// </summary>
		private IEnumerator ToggleContainerCoroutine<T1, T2>(bool removeImageOnToggle, bool waitForCompletePerform) where T1 : Container where T2 : Container
		{
			if (_isToggling) { yield break; }
			_isToggling = true;

			// When waiting is requested and no volatile after-wait is set, one is installed that
			// holds the toggle until the T1 container exists and reports performed; a volatile
			// after-wait set by the caller is used in its place.
			if (waitForCompletePerform && null == waitAfterToggleContainerVolatileDelegate)
			{
				waitAfterToggleContainerVolatileDelegate = delegate
				{
					if (null == GetContainer<T1>() || !GetContainer<T1>().performed) { return true; }
					return false;
				};
			}

			if (null != onBeforeToggleContainerDelegate)
			{
				yield return new WaitForSeconds(onBeforeToggleContainerDelegate());
			}
			if (null != onBeforeToggleContainerVolatileDelegate)
			{
				yield return new WaitForSeconds(onBeforeToggleContainerVolatileDelegate());
			}
			onBeforeToggleContainerVolatileDelegate = null;

			while (null != waitBeforeToggleContainerDelegate && waitBeforeToggleContainerDelegate()) { yield return 0; }
			while (null != waitBeforeToggleContainerVolatileDelegate && waitBeforeToggleContainerVolatileDelegate()) { yield return 0; }
			waitBeforeToggleContainerVolatileDelegate = null;

			// Awaited, so T2's destruction and its hooks complete before anything else happens.
			yield return StartCoroutine(HideContainerCoroutine<T2>());

			if (null != GetContainer<ZennoVik.UI.ChildLock.Container>())
			{
				// These hides are started but not awaited, so they may still be running while T1
				// is being shown.
				HideContainer<ZennoVik.UI.ChildLock.Container>();
			}

			if (null != GetContainer<ZennoVik.UI.Dialog.Container>())
			{
				HideContainer<ZennoVik.UI.Dialog.Container>();
			}

			if (removeImageOnToggle)
			{
				// Particles are not unloaded here, unlike in OnDestroy;
				// Resources.UnloadUnusedAssets then releases assets that are no longer referenced.
				ResourceLoader.instance.UnloadSpriteSheetAll();
				ResourceLoader.instance.UnloadRawImageAll();
				ResourceLoader.instance.UnloadAudioClipAll();
				ResourceLoader.instance.UnloadAnimeAll();
				Resources.UnloadUnusedAssets();
			}

			// Awaited, so T1 exists before the after-toggle hooks are polled, which the performed
			// check installed above depends on.
			yield return StartCoroutine(ShowContainerCoroutine<T1>());

			while (null != waitAfterToggleContainerDelegate && waitAfterToggleContainerDelegate()) { yield return 0; }
			while (null != waitAfterToggleContainerVolatileDelegate && waitAfterToggleContainerVolatileDelegate()) { yield return 0; }
			waitAfterToggleContainerVolatileDelegate = null;

			if (null != onAfterToggleContainerVolatileDelegate)
			{
				yield return new WaitForSeconds(onAfterToggleContainerVolatileDelegate());
			}
			onAfterToggleContainerVolatileDelegate = null;
			if (null != onAfterToggleContainerDelegate)
			{
				yield return new WaitForSeconds(onAfterToggleContainerDelegate());
			}

			// Cleared only after the last after hook, so the next toggle can start from here on.
			_isToggling = false;
		}
		#endregion - Container

		protected override string DeterminatePrefabPathForChild<T>()
		{
			string path = base.DeterminatePrefabPathForChild<T>();
			// The last segment before /Container is appended to it, so "UI/Home/Container" becomes
			// "UI/Home/ContainerHome"; a path not ending in /Container is left unchanged.
			path = System.Text.RegularExpressions.Regex.Replace(path, @"/([^/]+)/Container$", "/$1/Container$1");
			return path;
		}

		protected override IEnumerator ApplySortingCoroutine()
		{
			// NOP
			yield break;
		}
	}
}
