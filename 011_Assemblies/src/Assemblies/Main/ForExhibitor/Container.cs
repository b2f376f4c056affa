/*
 * Exhibitor screen container that builds its five child images in Perform and slides to y 0 after
 * performing. When the home button or the Escape key triggers Hide, it slides to y -2000 and then
 * asks Root to hide it.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using System.Collections;

namespace Assemblies.Main.ForExhibitor
{
	public class Container : ZennoVik.Assemblies.Core.Container
	{
		private static Container _instance = null;

		static ZennoVik.Utilities.Sequence.SequenceCallbackDelegate sequenceCallbackDelegate = delegate
		{
			Root.instance.HideContainer<Container>();
		};

		public Container()
		{
		}

		public static Container instance { get { return _instance; } }

		public override void Awake()
		{
			// The static instance is the last container to run Awake; ButtonHome reaches Hide
			// through it.
			_instance = this;
		}

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(delegate
			{
				// Registered inside a prepare delegate that always returns true, and tied to this
				// container.
				Root.instance.keyEventManager.RegisterKeyUpEventHandler(this, UnityEngine.KeyCode.Escape, DoHide);
				return true;
			});
			didPerformDelegateList.Add(OnPerform);
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			Instantiate<Background>();
			Instantiate<BackgroundStar>();
			Instantiate<Body>();
			Instantiate<ButtonHome>();
			Instantiate<ButtonContact>();
		}

		public void OnPerform()
		{
			MoveToY(0, 0.5f, EaseType.easeInOutSine, LoopType.none);
		}

		public void Hide()
		{
			sequence.InitOrLoad("HideExhibitorScreen")
				.MoveToYWithWait(this, -2000, 0.5f, EaseType.easeInOutSine, LoopType.none)
				.Add(sequenceCallbackDelegate)
				.Run();
		}

		private bool DoHide()
		{
			Hide();
			return true;
		}
	}
}
