/*
 * TransitionRoot wraps container toggles in a fade that uses a loading container type T. Fading
 * out shows T and waits until it performs, and fading in hides T and then removes it. Both methods
 * return 0.75, which the toggle coroutine awaits as its before and after delays.
 */
using ZennoVik.Libraries;

namespace ZennoVik.Assemblies.Core
{
	public class TransitionRoot<T>: Root where T: ZennoVik.UI.Loading.Container
	{
		public float TransitionFadeOut()
		{
			float duration = 0.75f;
			sequence
				.InitOrLoad("TransitionFadeOut", false)
					.Add(delegate()
					{
						if (GetContainer<ZennoVik.UI.Dialog.Container>() != null) { HideContainer<ZennoVik.UI.Dialog.Container>(); }
						ResourceLoader.instance.SetSpriteSheetRemoveProtectionByName("Common/Transition", true);
						// The Common/Transition sprite sheet is flagged through
						// SetSpriteSheetRemoveProtectionByName before the toggle's resource unload
						// runs.
						if (GetContainer<T>() == null) { ShowContainer<T>(); }
					})
					.WaitForResult(delegate()
					{
						if (GetContainer<T>() == null || !GetContainer<T>().performed) { return false; }
						return true;
					})
					.Add(delegate()
					{
						GetContainer<T>().Show();
					})
				.Run();
			return duration;
		}

		public float TransitionFadeIn()
		{
			float duration = 0.75f;
			sequence
				.InitOrLoad("TransitionFadeIn", false)
					.Wait(0.25f)
					.AddWithWait(delegate()
					{
						if (GetContainer<T>() != null) { GetContainer<T>().Hide(); }
						return 0.25f;
					})
					.Add(delegate()
					{
						HideContainer<T>();
					})
				.Run();
			return duration;
		}

		public void ToggleContainer<T1, T2>() where T1: Container where T2: Container
		{
			// These are set as persistent hooks, so they stay in place for later toggles on this
			// root.
			onBeforeToggleContainerDelegate = TransitionFadeOut;
			onAfterToggleContainerDelegate = TransitionFadeIn;
			ToggleContainer<T1, T2>(true);
		}
	}
}
