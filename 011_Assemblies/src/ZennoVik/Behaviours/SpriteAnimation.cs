/*
 * Cycles an Image component's imageName through a list of sprite names at a fixed rate. The list
 * comes either from the caller or from the keys in the image's ksSpriteSheet.spriteMetaDataMap
 * that start with a prefix, sorted. FixedUpdate accumulates time, and each time a frame's duration
 * passes, LoadNextImage advances one index. At the end of the list it wraps to the start, or
 * pauses on the last name when not looping.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ZennoVik.Utilities;
using UnityEngine;
using ZennoVik.Assemblies.Core;

namespace ZennoVik.Behaviours
{
	public class SpriteAnimation : Base
	{
		private const int DEFAULT_FPS = 2;
		private string _imageNamePrefix;
		[SerializeField] private bool _loop;
		/// <summary>
		/// True stops FixedUpdate from advancing; set from autoStart, by StopAnimation, or when a
		/// non-looping run reaches its last name.
		/// </summary>
		private bool paused;
		/// <summary>
		/// Index of the name last assigned to the image; starts at 0 and is reset to 0 by
		/// BuildImageList.
		/// </summary>
		private int currentIndex;
		private float deltaTime;
		private ZennoVik.Assemblies.Core.Image _image;
		private List<string> imageNameList = new List<string>();

		public int framePerSecond = DEFAULT_FPS;

		public string imageNamePrefix
		{
			get
			{
				return _imageNamePrefix;
			}
			set
			{
				_imageNamePrefix = value;
				BuildImageList();
			}
		}

		public bool loop
		{
			get
			{
				return _loop;
			}
			set
			{
				_loop = value;
			}
		}

		private float durationPerItem
		{
			get {
				// Seconds each name stays shown: 2 fps gives 0.5. A framePerSecond of 0 gives
				// float infinity, so the frame never advances.
				return 1.0f / framePerSecond;
			}
		}

		private ZennoVik.Assemblies.Core.Image image
		{
			get
			{
				if (null == _image)
				{
					// Looked up lazily from the assembly and cached once found; if the assembly
					// has no Image it stays null and is looked up again on the next read.
					_image = this.assembly.GetComponent<ZennoVik.Assemblies.Core.Image>();
				}
				
				return _image;
			}
		}
		
		/// <summary>
		/// <para>Adding SpriteAnimation Behaviours to target assembly.</para>
		/// </summary>
		public static SpriteAnimation AddComponentTo(ZennoVik.Assemblies.Core.Base assembly, string[] imageNameList, int framePerSecond=DEFAULT_FPS, bool loop=true, bool autoStart=true)
		{
			List<string> imageNameListAsList = new List<string>();
			imageNameListAsList.AddRange(imageNameList);
			
			return AddComponentTo(assembly, imageNameListAsList, framePerSecond, loop, autoStart);
		}

		public static SpriteAnimation AddComponentTo(ZennoVik.Assemblies.Core.Base assembly, List<string> imageNameList, int framePerSecond=DEFAULT_FPS, bool loop=true, bool autoStart=true)
		{
			SpriteAnimation instance = assembly.gameObject.AddComponent<SpriteAnimation>();
			instance.assembly = assembly;
			// The caller's list is stored as is, so later changes to it change the animation.
			instance.imageNameList = imageNameList;
			instance.framePerSecond = framePerSecond;
			instance.loop = loop;
			instance.paused = !autoStart;
			
			return instance;
		}
		
		public static SpriteAnimation AddComponentTo(ZennoVik.Assemblies.Core.Base assembly, string imageNamePrefix, int framePerSecond=2, bool loop=true, bool autoStart=true)
		{
			SpriteAnimation instance = assembly.gameObject.AddComponent<SpriteAnimation>();
			// assembly must be set before imageNamePrefix, because the prefix setter builds the
			// list through image, which reads assembly.
			instance.assembly = assembly;
			instance.imageNamePrefix = imageNamePrefix;
			instance.framePerSecond = framePerSecond;
			instance.loop = loop;
			instance.paused = !autoStart;
			
			return instance;
		}

		public override IEnumerator Start()
		{
			if (null == image)
			{
				Destroy(this);
			}

			yield return StartCoroutine(base.Start());
		}

		public void FixedUpdate()
		{
			if (!_isActive)
			{
				return;
			}

			// An empty list with a prefix set is rebuilt each step, which covers a sprite sheet
			// that was not yet available when the prefix was assigned.
			if (0 >= imageNameList.Count)
			{
				if (string.IsNullOrEmpty(imageNamePrefix))
				{
					return;
				}

				BuildImageList();

				if (0 >= imageNameList.Count)
				{
					return;
				}
			}

			if (paused)
			{
				return;
			}

			// With 4 names and no loop, indexes 1, 2 and 3 are shown, and the animation pauses
			// once index 3 is reached.
			if (!loop && currentIndex + 1 >= imageNameList.Count)
			{
				paused = true;
				return;
			}
			
			deltaTime += Time.deltaTime;
			
			// Once the accumulated time reaches the duration it is reset to 0 rather than reduced,
			// so leftover time is dropped.
			if (deltaTime >= durationPerItem)
			{
				deltaTime = 0;
				LoadNextImage();
			}
		}

		public void StopAnimation()
		{
			paused = true;
		}

		public void StartAnimation()
		{
			paused = false;
		}
		
		public List<string> GetImageNameList()
		{
			// Returns the live list, not a copy.
			return imageNameList;
		}
		
		/// <summary>
		/// <para>Set image name list to animation.</para>
		/// </summary>
		public void SetImageNameList(List<string> imageNameList)
		{
			this.imageNameList = imageNameList;
		}

		/// <summary>
		/// <para>Set image name list to animation.</para>
		/// </summary>
		public void SetImageNameList(string[] imageNames)
		{
			imageNameList = new List<string>(imageNames);
		}
		
		public void SetImageNamePrefix(string imageNamePrefix)
		{
			this.imageNamePrefix = imageNamePrefix;
		}
		
		private void LoadNextImage()
		{
			currentIndex++;

			// Wraps to the start: with 3 names, index 2 advances to 3 and becomes 0.
			if (currentIndex >= imageNameList.Count)
			{
				currentIndex = 0;
			}

			image.imageName = imageNameList[currentIndex];
		}
		
		/// <summary>
		/// <para>Load image name list from ksSpriteSheet.</para>
		/// </summary>
		private void BuildImageList()
		{
			if (null == image || null == image.ksSpriteSheet)
			{
				return;
			}

			currentIndex = 0;
			deltaTime = 0;
			imageNameList = new List<string>();

			foreach (var spriteMetaData in image.ksSpriteSheet.spriteMetaDataMap)
			{
				// The prefix is used as a regular expression anchored at the start, so characters
				// such as '.' or '(' act as pattern syntax.
				if (System.Text.RegularExpressions.Regex.IsMatch(spriteMetaData.Key, $"^{imageNamePrefix}"))
				{
					imageNameList.Add(spriteMetaData.Key);
				}
			}

			// Default string order, so 'walk_10' sorts before 'walk_2'.
			imageNameList.Sort();
		}
	}
}
