/*
 * Pause button for a container. A tap or a manual dispatch blocks further taps for 0.5 seconds and
 * logs an analytics event tagged with the parent's name. It then fires an Escape key-up, which
 * reaches whatever handler the container bound to Escape.
 */
using System.Collections;

namespace Assemblies.Pavilion01.Common
{
	using UnityEngine;
	using ZennoVik.Assemblies.Core;

	public class ButtonPause : ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{
		/// <summary>
		/// The prepare step reports false until this is assigned; the containers here assign it
		/// right after Instantiate.
		/// </summary>
		public ZennoVik.Assemblies.Core.Container parent;

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			this.AddEventHandler(UnityEngine.EventSystems.EventTriggerType.PointerClick, OnPointerClick);
		}

		#region Logic methods

		public override void Prepare()
		{
			base.Prepare();

			this.onPrepareDelegateList.Add(() =>
			{
				if (this.parent == null)
				{
					return false;
				}

				return true;
			});
		}

		/// <summary>
		/// Runs the same pause path as a tap, without needing a pointer event.
		/// </summary>
		public void DispatchClickEventManually()
		{
			DoPause();
		}

		/// <summary>
		/// タップリスナー用.
		/// </summary>
		/// <param name="eventData">Event data.</param>
		void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
		{
			DoPause();
		}

		/// <summary>
		/// 一時停止.
		/// </summary>
		void DoPause()
		{
			this.eventReceivable = false;

			this.sequence.InitOrLoad("Delay")
				.Wait(0.5f)
				.Add(() =>
			{
				this.eventReceivable = true;
			})
				.Run();

			// ログ送信.
			string tag = "Action:Tap:Pavilion:Common:Pause";
			// The name is appended directly to the tag with no separator.
			FlurryManager.logEvent(tag + this.parent.name);

			// NOTE: デリゲートを事前に登録し、バックキーと同等の処理を割り当てます.
			ZennoVik.Assemblies.Core.Root.currentRoot.keyEventManager.DispatchKeyUpEvent(KeyCode.Escape);
		}

		#endregion
	}
}
