/*
 * Debug button, created by the result Container only in debug builds; a press switches back to the
 * burger-making container and destroys the button's own game object.
 */
using ZennoVik.Assemblies.Core;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion06.MakeResult {
	/// <summary>
	/// MakeBurgerに戻るボタン。
	/// </summary>
	public class DEBUG_ButtonBackToMakeBurger : Image, IAssemblySprite {
		public override void Prepare() {
			base.Prepare();

			onPrepareDelegateList.Add(() => {
				return true;
			});
		}

		public override IEnumerator Perform() {
			yield return base.Perform();
			
			AddEventHandler(EventTriggerType.PointerDown, (EventData) =>
			{
				Root.instance.ToggleContainer<Assemblies.Pavilion06.MakeBurger.Container, Container>();
				Destroy(gameObject);
			});
		}
	}
}
