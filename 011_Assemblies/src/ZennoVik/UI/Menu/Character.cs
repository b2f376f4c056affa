/*
 * Tappable menu character that switches costumes. Perform starts a two-frame sprite animation on
 * the default costume, wires pointer down and up, and creates two effect images. A press followed
 * by a release plays a sound and runs ChangeCostume. That method posts a tracking request and runs
 * an "Effect" sequence: effect01 pops in, the costume switches midway, effect02 flashes, and input
 * stays blocked until the sequence ends. SPRITE_NAME_FORMAT ties the costume list to sprite names;
 * for example, "cake" gives the prefix "character_costume_cake_" and the first frame
 * "character_costume_cake_01".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using Image = ZennoVik.Assemblies.Core.Image;

namespace ZennoVik.UI.Menu
{
	public class Character : Image, IAssemblySprite
	{
		// ------------------------------
		//  Field
		// ------------------------------

		private const string SPRITE_NAME_FORMAT = "character_costume_{0}_";
		private static List<string> _costumeList = new List<string>()
		{
			"default",
			"flower",
			"hamburger",
			"icecream",
			"lunchbox",
			"cake",
			"pelveza",
			"earth",
			"kitty",
			"train"
		};

		/// <summary>
		/// Drives the frame changes; ChangeCostume swaps its prefix so the animation follows the
		/// new costume.
		/// </summary>
		private SpriteAnimation _spriteAnimation;
		private string _currentImageNamePrefix = string.Empty;

		private CharacterEffect01 effect01;
		private CharacterEffect02 effect02;
		/// <summary>
		/// Set on pointer-down and cleared after a handled pointer-up, so a release that was not
		/// preceded by a press on this character does not change the costume.
		/// </summary>
		private bool isTouch = false;

		// ------------------------------
		//  Method
		// ------------------------------

		#region public

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(
				delegate
				{
					return true;
				}
			);
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
			_spriteAnimation = SpriteAnimation.AddComponentTo(this, "character_costume_default_", 2, true, true);
			_currentImageNamePrefix = "character_costume_default_";
			AddEventHandler(EventTriggerType.PointerDown, DidFingerDown);
			AddEventHandler(EventTriggerType.PointerUp, DidFingerUp);
			// ChangeCostume uses both effects, so it needs Perform to have run first.
			effect01 = Instantiate<CharacterEffect01>();
			effect02 = Instantiate<CharacterEffect02>();
		}

		#endregion

		#region public

		public void DidFingerDown(PointerEventData e)
		{
			isTouch = true;
		}

		public void DidFingerUp(PointerEventData e)
		{
			if (isTouch)
			{
				ResourceLoader.instance.PlaySE("ZennoVikMenu/SE_character", true);
				ChangeCostume();
				isTouch = false;
			}
		}

		public void ChangeCostume()
		{
			SendTracking(1025);
			sequence
				.Init("Effect")
				.Add(delegate
				{
					effect01.alpha = 1f;
					effect01.scale = Vector3.one * 0.1f;
					// Input stays off from here until the last step, so repeated taps cannot start
					// overlapping Effect sequences.
					eventReceivable = false;
				})
				.ScaleTo(effect01, 1.2f, 1.2f, 0.25f, EaseType.easeOutBack)
				.Wait(0.125f)
				.Add(delegate
				{
					string newImageNamePrefix = SPRITE_NAME_FORMAT.Sprintf(_costumeList.GetRandom());
					// Keeps drawing until the prefix differs from the current one, so every change
					// shows a different costume; with ten entries, another choice always exists.
					while (_currentImageNamePrefix == newImageNamePrefix)
					{
						newImageNamePrefix = SPRITE_NAME_FORMAT.Sprintf(_costumeList.GetRandom());
					}
					_currentImageNamePrefix = newImageNamePrefix;
					_spriteAnimation.SetImageNamePrefix(_currentImageNamePrefix);
					// Shows frame 01 of the new costume right away instead of waiting for the
					// animation to reach it.
					imageName = "{0}{1}".Sprintf(newImageNamePrefix, "01");
				})
				.Wait(0.125f)
				.FadeIn(effect02, 0.25f)
				.FadeOut(effect01, 0.25f)
				.Wait(0.5f)
				.FadeOutWithWait(effect02, 0.25f)
				.Add(delegate
				{
					eventReceivable = true;
					effect01.scale = Vector3.one * 0.1f;
					effect01.alpha = 0f;
				})
				.Run();
		}

		public void Flip(Container.MoveDirection moveDirection)
		{
			scale = new Vector3((int)moveDirection, 1f, 1f);
		}

		#endregion

		#region private

		private static string API_PROTOCOL
		{
			get
			{
				if (Debug.isDebugBuild)
				{
					return "http";
				}
				else
				{
					return "https";
				}
			}
		}

		private static string API_BASE_DOMAIN
		{
			get
			{
				if (Debug.isDebugBuild)
				{
					return "api.stage.service.example";
				}
				else
				{
					return "api.service.example";
				}
			}
		}

		private void SendTracking(int type)
		{
			string url = string.Format("{0}://{1}{2}", API_PROTOCOL, API_BASE_DOMAIN, I18N.GetString("api_uri_tracking").Replace("{locale}", I18N.currentLocale.ToString()));
			HTTP.OnSuccessDelegate OnSuccess = delegate(string responseText, Dictionary<string, string> responseHeaders)
			{
			};
			HTTP.OnFailureDelegate OnFailure = delegate(HTTP.ErrorCode errorCode, string errorMessage)
			{
				Debug.LogError("An error occured! [" + errorCode + ": " + errorMessage + "]");
			};
			// The success handler does nothing, so a failure is only logged and the costume change
			// goes ahead either way.
			HTTP.POST(url, new Dictionary<string, object>() { {"type", type.ToString()} }, null, true, 30f, 3, OnSuccess, null, OnFailure);
		}

		#endregion
	}
}
