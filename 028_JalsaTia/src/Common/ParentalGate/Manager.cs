/*
 * Entry point for callers: set OnShow and OnHide, then call Show, which loads the gate scene
 * additively so the current scene stays loaded. Dialog invokes one callback when the gate closes
 * and then calls Hide to unload the scene.
 */
using System;
using UnityEngine.SceneManagement;

// ReSharper disable CheckNamespace
namespace JalsaTia.Common.ParentalGate
{
	public class Manager
	{
		// ========================================
		// Constant
		// ----------------------------------------
		private const string SCENE_NAME = "Common_ParentalGate_Legacy";

		// ========================================
		// Static fields
		// ----------------------------------------
		private static Manager instance;

		// ========================================
		// Properties
		// ----------------------------------------
		/// <summary>
		/// 表示イベント.
		/// </summary>
		public Action OnShow { get; set; }

		/// <summary>
		/// クローズイベント.
		/// </summary>
		public Action OnHide { get; set; }

		public static Manager Instance
		{
			get
			{
				// Created lazily on first access; the constructor also stores itself, so any later
				// new Manager() replaces the shared instance.
				if (instance == null)
				{
					instance = new Manager();
				}

				return instance;
			}

			private set => instance = value;
		}

		// ========================================
		// Constructor
		// ----------------------------------------

		public Manager()
		{
			Instance = this;
		}

		// ========================================
		// Public methods
		// ----------------------------------------

		public void Show()
		{
			SceneManager.LoadSceneAsync(SCENE_NAME, LoadSceneMode.Additive);
		}

		public void Hide()
		{
			SceneManager.UnloadSceneAsync(SCENE_NAME);
		}
	}
}
