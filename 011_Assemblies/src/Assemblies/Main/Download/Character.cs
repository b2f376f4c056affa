using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using ZennoVik.Utilities;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assemblies.Main.Download
{
	public class Character : Image, IAssemblySprite
	{
		/// <summary>
		/// Blocks a second tap from starting an overlapping action sequence until the first one
		/// resets.
		/// </summary>
		bool nowAction;

		SpriteAnimation spriteAnimation;

		public Character()
		{
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			// Starts the looping "loading_" frames; a tap switches the prefix and then sets it
			// back.
			spriteAnimation = SpriteAnimation.AddComponentTo(this, "loading_", 2, true, true);
			AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
		}

		private void OnPointerDown(PointerEventData eventData)
		{
			if (!nowAction)
			{
				nowAction = true;
				// Time.time makes the sequence key unique for each tap, so an earlier sequence is
				// not reused.
				sequence.InitOrLoad("Action" + Time.time)
					.Add(delegate { spriteAnimation.imageNamePrefix = "action_"; })
					.Wait(1)
					.Add(delegate
					{
						spriteAnimation.imageNamePrefix = "loading_";
						// Clears the flag only after the one-second action, so taps during it are
						// ignored.
						nowAction = false;
					})
					.Run();
			}
		}
	}
}
