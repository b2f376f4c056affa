/*
 * A debug-only button, created by Container only in debug builds, that clears the saved cleared
 * missions and first-display state. When stamina is at zero it also refills it.
 */
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.UI.ChildLock;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace Assemblies.Pavilion05.Title
{
	public class DEBUG_ButtonReset : Image, IAssemblySprite
	{

		public DEBUG_ButtonReset()
		{
		}

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() => {
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
		}

		private void OnPointerDown(PointerEventData eventData)
		{
			// Input is never turned back on, so one press per title visit.
			eventReceivable = false;
			DAO.Prefs.GameDataPavilion05.ResetClearedMission();
			DAO.Prefs.GameDataPavilion05.ResetFirstDisp();
			// Hides the button as visible feedback that the reset ran.
			alpha = 0f;
			// Stamina is refreshed only when it reads exactly 0; any other value is left as is.
			if (DAO.Prefs.GameDataPavilion05.GetStamina() == 0)
			{
				DAO.Prefs.GameDataPavilion05.RefreshStamina();
			}
		}
	}
}
