/*
 * Front layer of the package, which the player taps to wrap the burger. Each press advances the
 * frame, calls parent.PackageNext and plays a wrap or box sound. Once the last step is reached,
 * EndPackage stops the voice, removes the finger hint and calls parent.PackageComplete. Wrapped
 * burgers then drop and slide back up with the shadow, while box burgers finish on their first
 * tap.
 */
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assemblies.Pavilion06.MakeBurger
{
	public class MakePackageFront : global::ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{
		public MakeArea parent;

		/// <summary>
		/// Created in Perform and destroyed in EndPackage, so EndPackage depends on Perform having
		/// run.
		/// </summary>
		private MakePackageFinger finger;

		private int state = 1;

		public override void Prepare()
		{
			base.Prepare();
			base.onPrepareDelegateList.Add(delegate
			{
				if (parent == null)
				{
					return false;
				}
				if (Models.Pavilion06.MakeBurger.instance.selected == Models.Pavilion06.MakeBurger.Burger.Special)
				{
					spriteSheetName = "Pavilion06/MakeBurger/PackageSpecial";
				}
				else
				{
					spriteSheetName = "Pavilion06/MakeBurger/Package{0:D2}".Sprintf((int)Models.Pavilion06.MakeBurger.instance.selected);
				}
				imageName = "{0:D2}_front".Sprintf(state);
				if (Models.Pavilion06.MakeBurger.PACKAGE_BOX_TYPE_BURGERS.Contains(Models.Pavilion06.MakeBurger.instance.selected))
				{
					position += new Vector2(0f, 100f);
				}
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
			AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
			finger = Instantiate<MakePackageFinger>();
		}

		private void OnPointerDown(PointerEventData eventData)
		{
			// State 4 is the final wrap frame, and box burgers jump past it, so any tap after
			// completion is ignored.
			if (state >= 4)
			{
				return;
			}
			Next();
			parent.PackageNext();
			// Box burgers skip straight to state 9, so a single tap finishes them.
			if (Models.Pavilion06.MakeBurger.PACKAGE_BOX_TYPE_BURGERS.Contains(Models.Pavilion06.MakeBurger.instance.selected))
			{
				state = 9;
			}
			// Trace for a wrapped burger: taps move state 1→2 (SE_wrap_02), 2→3 (default,
			// SE_wrap_01), then 3→4 (SE_wrap_01 and EndPackage).
			switch (state)
			{
			case 2:
				ResourceLoader.instance.PlaySE("Pavilion06/MakeBurger/SE_wrap_02");
				break;
			case 4:
				ResourceLoader.instance.PlaySE("Pavilion06/MakeBurger/SE_wrap_01");
				EndPackage();
				break;
			case 9:
				ResourceLoader.instance.PlaySE("Pavilion06/MakeBurger/SE_box");
				EndPackage();
				break;
			default:
				ResourceLoader.instance.PlaySE("Pavilion06/MakeBurger/SE_wrap_01");
				break;
			}
		}

		private void Next()
		{
			state++;
			imageName = "{0:D2}_front".Sprintf(state);
		}

		private void EndPackage()
		{
			ResourceLoader.instance.StopVoice();
			if (!Models.Pavilion06.MakeBurger.PACKAGE_BOX_TYPE_BURGERS.Contains(Models.Pavilion06.MakeBurger.instance.selected))
			{
				// Drops the package 150 down. After 1 s it moves the shadow by (0, 150) through
				// the parent and tweens itself back up 150 over 0.25 s.
				position = new Vector2(0f, -150f);
				sequence.InitOrLoad("Rewind").Wait(1f)
					.Add(delegate
					{
						parent.MoveShadow(new Vector2(0f, 150f));
					})
					.MoveByYWithWait(this, 150f, 0.25f)
					.Run();
			}
			UnityEngine.Object.Destroy(finger.gameObject);
			eventReceivable = false;
			parent.PackageComplete();
		}
	}
}
