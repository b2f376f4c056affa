/*
 * A small smoke puff. Show fades it in and out over 0.25 each and then waits 0.1, so its sequence
 * runs for about 0.6.
 */
namespace Assemblies.Pavilion02.Grill
{
	public class AnimationSmokeSmall : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite
	{
		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add (() => {
				return true;
			});

		}

		public override System.Collections.IEnumerator Perform ()
		{
			yield return StartCoroutine (base.Perform ());
		}

		public void Show ()
		{
			sequence
				.InitOrLoad ("ShowAnimationSmokeSmall", true)
				.FadeInWithWait (this, 0.25f)
				.FadeOutWithWait (this, 0.25f)
				.Wait (0.1f)
				.Run ();
		}
	}
}
