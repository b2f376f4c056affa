using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assemblies.Main.ForExhibitor
{
	public class Body : Image, IAssemblySprite
	{
		static OnPrepareDelegate onPrepareDelegate = delegate
		{
			return true;
		};

		public Body()
		{
		}

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(onPrepareDelegate);
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}
	}

	public class ButtonContact : Image, IAssemblySprite
	{
		static OnPrepareDelegate onPrepareDelegate = delegate
		{
			return true;
		};

		/// <summary>
		/// The contact page opens only after the parent lock is passed, never straight from a tap.
		/// </summary>
		static ZennoVik.UI.ChildLock.Container.OnUnlockDelegate onUnlockDelegate = delegate
		{
			ZennoVik.Utilities.Application.OpenURL(I18N.GetString("Contact.Url"));
		};

		public ButtonContact()
		{
		}

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(onPrepareDelegate);
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
		}

		private void OnPointerDown(PointerEventData eventData)
		{
			// Input is switched off until the bounce ends, so repeated taps cannot stack sequences
			// or lock prompts.
			this.eventReceivable = false;
			sequence.InitOrLoad("PointerDownContactButton")
				.Add(delegate { scale = Vector3.one * 0.8f; })
				.ScaleToWithWait(this, Vector3.one, 1, EaseType.easeOutElastic, LoopType.none)
				.Add(delegate
				{
					ZennoVik.Utilities.UI.ChildLock(onUnlockDelegate);
					// Input is switched back on only after the lock prompt has been requested.
					this.eventReceivable = true;
				})
				.Run();
		}
	}

	public class ButtonHome : Image, IAssemblySprite
	{
		static OnPrepareDelegate onPrepareDelegate = delegate
		{
			return true;
		};

		static ZennoVik.Utilities.Sequence.SequenceCallbackDelegate sequenceCallbackDelegate = delegate
		{
			Container.instance.Hide();
		};

		public ButtonHome()
		{
		}

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(onPrepareDelegate);
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
		}

		private void OnPointerDown(PointerEventData eventData)
		{
			// Input stays off for good, because the screen hides and is removed after this.
			this.eventReceivable = false;
			ZennoVik.Libraries.ResourceLoader.instance.PlaySE("Main/Top/SE_button_for_parent");
			sequence.InitOrLoad("PointerDownHomeButton")
				.Add(delegate { scale = Vector3.one * 0.8f; })
				.ScaleToWithWait(this, Vector3.one, 1, EaseType.easeOutElastic, LoopType.none)
				.Add(sequenceCallbackDelegate)
				.Run();
		}
	}
}
